/*
 * Checkout texts for one offer, returned by ICheckoutTextProviderFactory; it declares no members.
 */
namespace Monetization.Services.TextProviders.Checkout
{
    public interface ICheckoutTextProvider
    {
    }
}
