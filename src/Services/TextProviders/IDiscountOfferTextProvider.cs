/*
 * Texts for the discount offer; the interface declares no members.
 */
namespace Monetization.Services.TextProviders
{
    public interface IDiscountOfferTextProvider
    {
    }
}
