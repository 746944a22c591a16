namespace Analytics.Events.FVC.SplitTests.FvcInApp
{
    /// <summary>
    /// The user opened the checkout while its page was still loading.
    /// </summary>
    public class OpenCheckoutDuringLoadingEvent : IAnalyticsEvent
    {
        public OpenCheckoutDuringLoadingEvent(string product, string offerType, string source, string paymentSystem)
        {
            Product = product;
            OfferType = offerType;
            Source = source;
            PaymentSystem = paymentSystem;
        }

        public string Product { get; }
        public string OfferType { get; }
        public string Source { get; }
        public string PaymentSystem { get; }
    }
}
