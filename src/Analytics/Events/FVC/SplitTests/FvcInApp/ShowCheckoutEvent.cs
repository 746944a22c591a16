/*
 * Carries what analytics records when the loaded checkout window is shown. Unlike the two
 * OpenCheckout events, it also carries the payment session id.
 */
using System;

namespace Analytics.Events.FVC.SplitTests.FvcInApp
{
    /// <summary>
    /// The loaded checkout window was shown.
    /// </summary>
    public class ShowCheckoutEvent : IAnalyticsEvent
    {
        /// <summary>
        /// Takes source before paymentSystem, while OpenCheckoutInBrowserEvent takes them the other
        /// way round, so callers must match each constructor's order.
        /// </summary>
        public ShowCheckoutEvent(string product, string offerType, string source, Guid paymentSessionId, string paymentSystem)
        {
            Product = product;
            OfferType = offerType;
            Source = source;
            PaymentSessionId = paymentSessionId;
            PaymentSystem = paymentSystem;
        }

        public string Product { get; }
        public string OfferType { get; }
        public string Source { get; }
        public Guid PaymentSessionId { get; }
        public string PaymentSystem { get; }
    }
}
