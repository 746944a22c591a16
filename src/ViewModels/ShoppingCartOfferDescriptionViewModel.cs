/*
 * Describes the offer shown in the in-app shopping cart. The offer is read from the payment info
 * once, at construction, so paymentInfo must not be null.
 */
using Monetization.Payments;
using Monetization.Services.TextProviders.AdditionalItems;
using Monetization.Services.TextProviders.Checkout;

namespace Monetization.ViewModels
{
    public class ShoppingCartOfferDescriptionViewModel
    {
        public ShoppingCartOfferDescriptionViewModel(IPaymentInfo paymentInfo, ICheckoutTextProvider checkoutTextProvider,
            IAdditionalItemTextProviderFactory additionalItemTextProviderFactory)
        {
            Offer = paymentInfo.Offer;
        }

        public IOffer Offer { get; }
    }
}
