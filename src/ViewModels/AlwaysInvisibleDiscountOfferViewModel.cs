/*
 * Discount offer view model that is never visible and carries no offer.
 */
namespace Monetization.ViewModels
{
    public class AlwaysInvisibleDiscountOfferViewModel : IDiscountOfferViewModel
    {
        public bool IsVisible => false;
    }
}
