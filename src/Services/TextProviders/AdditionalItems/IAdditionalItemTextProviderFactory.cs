/*
 * A factory for additional item texts; it declares no members.
 */
namespace Monetization.Services.TextProviders.AdditionalItems
{
    public interface IAdditionalItemTextProviderFactory
    {
    }
}
