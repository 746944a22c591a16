/*
 * Builds a checkout link the same way as the one-step FastSpring generator, but through
 * CreateTwoStepTestStorePayment. Its store product ids differ from the one-step ones only by a
 * trailing suffix. The session id is passed as a string argument and is also set as a Guid before
 * GenerateLink is called.
 */
using System;
using Common.Tools;

namespace Monetization.Payments
{
    public class FacFastspringWithPaypalLinkGenerator : ILinkGenerator
    {
        public string GenerateLinkFor(IPaymentInfo paymentInfo)
        {
            var fastSpringPayment = FastSpringPayment.CreateTwoStepTestStorePayment(
                GetProductId(paymentInfo.Offer.Product), null, paymentInfo.Offer.TotalPrice, paymentInfo.PaymentSessionId.ToString(),
                paymentInfo.Offer.Currency.ToCurrencyCode());
            fastSpringPayment.SetPaymentSessionGuid(paymentInfo.PaymentSessionId);

            return fastSpringPayment.GenerateLink();
        }

        /// <summary>
        /// Only two products map to ids. Undefined throws InvalidOperationException and every other
        /// value throws ArgumentOutOfRangeException.
        /// </summary>
        private static string GetProductId(Products product)
        {
            switch (product)
            {
                case Products.PackUnlimited:
                    return "dravotoaudioconverterinfinitepackunlimitedppt";
                case Products.Pack1Year:
                    return "dravotoaudioconverterinfinitepack1yearppt";
                case Products.Undefined:
                    throw new InvalidOperationException("Unknown product");
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
