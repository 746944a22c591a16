/*
 * Visible discount offer: keeps the offer and copies both payment button texts from the button
 * text provider once, at construction, so later changes in the provider are not seen.
 */
using Monetization.Payments;
using Monetization.Services.TextProviders;

namespace Monetization.ViewModels
{
    public class DiscountOfferViewModel : IDiscountOfferViewModel
    {
        public DiscountOfferViewModel(IOffer offer, IDiscountOfferTextProvider discountOfferTextProvider, IPaymentsButtonTextProvider paymentsButtonTextProvider)
        {
            Offer = offer;
            // A null button text provider fails here; the factory in CheckoutTests rejects nulls
            // earlier with ArgumentNullException.
            PayPalButtonText = paymentsButtonTextProvider.PayPalButtonText;
            PayWithCardButtonText = paymentsButtonTextProvider.PayWithCardButtonText;
        }

        public bool IsVisible => true;

        public IOffer Offer { get; }

        public string PayPalButtonText { get; }

        public string PayWithCardButtonText { get; }
    }
}
