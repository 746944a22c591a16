/*
 * Pairs an offer with its in-app successful-payment detector; PreloadedInAppOpener finds these by
 * product.
 */
using Monetization.Payments;
using Monetization.Services.InApp;

namespace Monetization.Services
{
    public class CheckoutStuff
    {
        public IOffer Offer { get; set; }

        public IInAppSuccessfulPaymentDetector InAppSuccessfulPaymentDetector { get; set; }
    }
}
