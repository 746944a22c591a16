/*
 * Produces a shopping-cart payment link. It passes the offer price, canonical product id, country
 * and a product-based discount to ShoppingCartPayment, together with the extra data built for this
 * payment. It then attaches the session Guid and returns the generated link. A new payment object
 * and a new data object are built on each call.
 */
using Common.Tools;
using Monetization.Payments.DefaultPaymentUriProviders;

namespace Monetization.Payments
{
    public class ShoppingCartLinkGenerator : ILinkGenerator
    {
        private readonly string _country;
        private readonly IWebPaymentAnalyticsSender _webPaymentAnalyticsSender;
        private readonly IUriProvider _contextualCommerceUriProvider;
        private readonly IShoppingCartAdditionalDataProvider _shoppingCartAdditionalDataProvider;

        public ShoppingCartLinkGenerator(string country, IWebPaymentAnalyticsSender webPaymentAnalyticsSender, IUriProvider contextualCommerceUriProvider, IShoppingCartAdditionalDataProvider shoppingCartAdditionalDataProvider)
        {
            _country = country;
            _webPaymentAnalyticsSender = webPaymentAnalyticsSender;
            _contextualCommerceUriProvider = contextualCommerceUriProvider;
            _shoppingCartAdditionalDataProvider = shoppingCartAdditionalDataProvider;
        }

        public string GenerateLinkFor(IPaymentInfo paymentInfo)
        {
            // The additional data is built inside the argument list, so a NotSupportedException
            // from an unsupported offer type stops link generation before the payment is created.
            var shoppingCartPayment = new ShoppingCartPayment(_webPaymentAnalyticsSender, paymentInfo.Offer.TotalPrice, _contextualCommerceUriProvider,
                OfferNameToCanonicalProductIdMapping.GetCanonicalProductId(paymentInfo.Offer.Product), _country, GetDiscountAmountForProduct(paymentInfo.Offer.Product),
                _shoppingCartAdditionalDataProvider.Provide(paymentInfo));

            shoppingCartPayment.SetPaymentSessionGuid(paymentInfo.PaymentSessionId);

            return shoppingCartPayment.GenerateLink();
        }

        /// <summary>
        /// This mirrors the contextual-commerce generator: 19 for MegaPackTrialWithExit, 0
        /// otherwise. A change to one should be checked against the other.
        /// </summary>
        private decimal GetDiscountAmountForProduct(Products product)
        {
            return product == Products.MegaPackTrialWithExit ? 19 : 0;
        }
    }
}
