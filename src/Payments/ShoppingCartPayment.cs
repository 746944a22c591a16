/*
 * Reuses the base link and its payment-start event unchanged. It adds only one parameter, through
 * the overridden BuildLink that the base GenerateLink calls.
 */
using Monetization.Payments.DefaultPaymentUriProviders;
using Newtonsoft.Json;
using Toolbox.UriTools;

namespace Monetization.Payments
{
    /// <summary>
    /// The contextual commerce link with the additional data written as JSON in its "data"
    /// parameter.
    /// </summary>
    public class ShoppingCartPayment : DirectContextualCommercePayment
    {
        private readonly object _additionalData;

        public ShoppingCartPayment(IWebPaymentAnalyticsSender webPaymentAnalyticsSender, decimal price, IUriProvider uriProvider, string productId, string country, decimal discountAmount, object additionalData)
            : base(webPaymentAnalyticsSender, price, uriProvider, productId, country, discountAmount)
        {
            _additionalData = additionalData;
        }

        protected override BuildUri BuildLink()
        {
            // Serialized on every call with Json.NET's default settings. A null object gives the
            // text "null", and the result is added after the base session parameter.
            return base.BuildLink().AddOrReplaceParam("data", JsonConvert.SerializeObject(_additionalData));
        }
    }
}
