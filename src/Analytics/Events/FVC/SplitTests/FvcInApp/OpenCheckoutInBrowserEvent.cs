namespace Analytics.Events.FVC.SplitTests.FvcInApp
{
    /// <summary>
    /// No checkout window was ready, so the checkout was opened in the browser.
    /// </summary>
    public class OpenCheckoutInBrowserEvent : IAnalyticsEvent
    {
        public OpenCheckoutInBrowserEvent(string product, string offerType, string paymentSystem, string source)
        {
            Product = product;
            OfferType = offerType;
            PaymentSystem = paymentSystem;
            Source = source;
        }

        public string Product { get; }
        public string OfferType { get; }
        public string PaymentSystem { get; }
        public string Source { get; }
    }
}
