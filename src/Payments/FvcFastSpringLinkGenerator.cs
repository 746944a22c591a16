/*
 * Produces a contextual-commerce payment link. It combines values fixed for the instance (country,
 * analytics sender, URI provider) with values taken from each call. Those per-call values are the
 * offer price, the canonical product id from OfferNameToCanonicalProductIdMapping and a discount
 * chosen by product. Each call builds a new DirectContextualCommercePayment, so no payment state
 * is shared between calls.
 */
using Common.Tools;

namespace Monetization.Payments
{
    public class FvcFastSpringLinkGenerator : ILinkGenerator
    {
        private readonly string _country;
        private readonly IWebPaymentAnalyticsSender _webPaymentAnalyticsSender;
        private readonly DefaultPaymentUriProviders.IUriProvider _contextualCommerceUriProvider;

        public FvcFastSpringLinkGenerator(string country, IWebPaymentAnalyticsSender webPaymentAnalyticsSender, DefaultPaymentUriProviders.IUriProvider contextualCommerceUriProvider)
        {
            _country = country;
            _webPaymentAnalyticsSender = webPaymentAnalyticsSender;
            _contextualCommerceUriProvider = contextualCommerceUriProvider;
        }

        public string GenerateLinkFor(IPaymentInfo paymentInfo)
        {
            var directContextualCommercePayment = new DirectContextualCommercePayment(_webPaymentAnalyticsSender, paymentInfo.Offer.TotalPrice,
                _contextualCommerceUriProvider, OfferNameToCanonicalProductIdMapping.GetCanonicalProductId(paymentInfo.Offer.Product), _country, GetDiscountAmountForProduct(paymentInfo.Offer.Product));

            // The session Guid is applied after construction and before GenerateLink, so the
            // generated link is built after the session is attached.
            directContextualCommercePayment.SetPaymentSessionGuid(paymentInfo.PaymentSessionId);

            return directContextualCommercePayment.GenerateLink();
        }

        /// <summary>
        /// Returns a flat 19 only for MegaPackTrialWithExit and 0 for every other product. For
        /// example, MegaPackUnlimited gets no discount.
        /// </summary>
        private decimal GetDiscountAmountForProduct(Products product)
        {
            return product == Products.MegaPackTrialWithExit ? 19 : 0;
        }
    }
}
