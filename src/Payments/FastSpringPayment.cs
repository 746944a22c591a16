/*
 * Builds links to the online store's product pages with referrer, currency, price, optional coupon
 * and session parameters. The constructor is private, so instances come only from the two factory
 * methods, and each one picks the page path: the instant checkout or the test-mode product page.
 * As with any Payment, SetPaymentSessionGuid must be called before GenerateLink, or the session
 * parameter is Guid.Empty.
 */
using Toolbox.UriTools;

namespace Monetization.Payments
{
    /// <summary>
    /// A link to the store's product page: one-step goes straight to the instant checkout, the
    /// two-step test store shows the product page of the store's test mode first.
    /// </summary>
    public class FastSpringPayment : Payment
    {
        private const string StoreUri = "https://sites.fastspring.com/dravoto/";

        private readonly string _productUri;
        private readonly string _coupon;
        private readonly decimal _price;
        private readonly string _referrer;
        private readonly string _currencyCode;

        private FastSpringPayment(string productUri, string coupon, decimal price, string referrer, string currencyCode)
        {
            _productUri = productUri;
            _coupon = coupon;
            _price = price;
            _referrer = referrer;
            _currencyCode = currencyCode;
        }

        public static FastSpringPayment CreateOneStepPayment(string productId, string coupon, decimal price, string referrer, string currencyCode)
        {
            // For productId "x", the path is the store address followed by "instant/x".
            return new FastSpringPayment(StoreUri + "instant/" + productId, coupon, price, referrer, currencyCode);
        }

        public static FastSpringPayment CreateTwoStepTestStorePayment(string productId, string coupon, decimal price, string referrer, string currencyCode)
        {
            // This path already ends in the query "?mode=test", and GenerateLink's parameters are
            // added to that address.
            return new FastSpringPayment(StoreUri + "product/" + productId + "?mode=test", coupon, price, referrer, currencyCode);
        }

        public override string GenerateLink()
        {
            var uri = BuildUri.FromString(_productUri)
                .AddOrReplaceParam("referrer", _referrer)
                .AddOrReplaceParam("currency", _currencyCode)
                .AddOrReplaceParam("price", FormatAmount(_price));
            // A null coupon leaves the parameter out, but an empty string is still added as a
            // coupon.
            if (_coupon != null)
                uri.AddOrReplaceParam("coupon", _coupon);

            // The session parameter goes last, after any coupon, and the built address is returned
            // as its absolute string.
            return uri.AddOrReplaceParam("session", PaymentSessionGuid.ToString()).Please().AbsoluteUri;
        }
    }
}
