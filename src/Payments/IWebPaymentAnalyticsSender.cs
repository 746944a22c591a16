/*
 * Reports that a web payment started; DirectContextualCommercePayment calls it before building the
 * link.
 */
using System;

namespace Monetization.Payments
{
    public interface IWebPaymentAnalyticsSender
    {
        void SendPaymentStarted(Guid paymentSessionGuid, string productId);
    }
}
