/*
 * Builds a one-step FastSpring checkout link for an offer. The offer's product is mapped to a
 * fixed store product id. A FastSpringPayment is then created from that id, the offer's total
 * price, the payment session id as a string and the currency code. The session Guid is also set on
 * the payment before its link is generated and returned.
 */
using System;
using Common.Tools;

namespace Monetization.Payments
{
    public class FacFastSpringLinkGenerator : ILinkGenerator
    {
        public string GenerateLinkFor(IPaymentInfo paymentInfo)
        {
            var fastSpringPayment = FastSpringPayment.CreateOneStepPayment(GetProductId(paymentInfo.Offer.Product), null,
                                                                           paymentInfo.Offer.TotalPrice,
                                                                           paymentInfo.PaymentSessionId.ToString(),
                                                                           paymentInfo.Offer.Currency.ToCurrencyCode());
            fastSpringPayment.SetPaymentSessionGuid(paymentInfo.PaymentSessionId);

            return fastSpringPayment.GenerateLink();
        }

        /// <summary>
        /// Only PackUnlimited and Pack1Year resolve. Undefined throws InvalidOperationException and
        /// any other product throws ArgumentOutOfRangeException. This lookup runs while the
        /// arguments are evaluated, so an unmapped offer fails before any payment object exists.
        /// </summary>
        private static string GetProductId(Products product)
        {
            switch (product)
            {
                case Products.PackUnlimited:
                    return "dravotoaudioconverterinfinitepackunlimited";
                case Products.Pack1Year:
                    return "dravotoaudioconverterinfinitepack1year";
                case Products.Undefined:
                    throw new InvalidOperationException("Unknown product");
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
