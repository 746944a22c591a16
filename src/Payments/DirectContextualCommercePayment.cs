/*
 * Builds a checkout link from a base address plus query parameters for product, country, price,
 * discount and session. It reports the payment start to analytics each time a link is generated.
 * BuildLink is virtual so that a subclass can add parameters to the same builder.
 * SetPaymentSessionGuid must run before GenerateLink; otherwise both the analytics call and the
 * session parameter get Guid.Empty.
 */
using Monetization.Payments.DefaultPaymentUriProviders;
using Toolbox.UriTools;

namespace Monetization.Payments
{
    /// <summary>
    /// A link to the contextual commerce checkout. Generating it tells the analytics sender that
    /// the payment started.
    /// </summary>
    public class DirectContextualCommercePayment : Payment
    {
        private readonly IWebPaymentAnalyticsSender _webPaymentAnalyticsSender;
        private readonly decimal _price;
        private readonly IUriProvider _uriProvider;
        private readonly string _productId;
        private readonly string _country;
        private readonly decimal _discountAmount;

        public DirectContextualCommercePayment(IWebPaymentAnalyticsSender webPaymentAnalyticsSender, decimal price, IUriProvider uriProvider, string productId, string country, decimal discountAmount)
        {
            _webPaymentAnalyticsSender = webPaymentAnalyticsSender;
            _price = price;
            _uriProvider = uriProvider;
            _productId = productId;
            _country = country;
            _discountAmount = discountAmount;
        }

        public override string GenerateLink()
        {
            // Sent before the link is built, so the event goes out even if building the link then
            // throws.
            _webPaymentAnalyticsSender.SendPaymentStarted(PaymentSessionGuid, _productId);

            // The AbsoluteUri of the built address is the returned link.
            return BuildLink().Please().AbsoluteUri;
        }

        protected virtual BuildUri BuildLink()
        {
            // Amounts pass through FormatAmount, so 9.5 becomes "9.50" in any culture. Price and
            // discount are sent as two separate parameters and are not subtracted here.
            return BuildUri.FromString(_uriProvider.GetUri())
                .AddOrReplaceParam("product", _productId)
                .AddOrReplaceParam("country", _country)
                .AddOrReplaceParam("price", FormatAmount(_price))
                .AddOrReplaceParam("discount", FormatAmount(_discountAmount))
                .AddOrReplaceParam("session", PaymentSessionGuid.ToString());
        }
    }
}
