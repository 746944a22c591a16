using System;

namespace Monetization.Payments
{
    /// <summary>
    /// The session id is read from the provider once, when the payment info is made.
    /// </summary>
    public class PaymentInfo : IPaymentInfo
    {
        public PaymentInfo(IPaymentSessionIdProvider paymentSessionIdProvider, IOffer offer, MegaPackPurchaseFormSource? source = null)
        {
            Offer = offer;
            Source = source;
            PaymentSessionId = paymentSessionIdProvider.GetPaymentSessionId(offer.Product);
        }

        public IOffer Offer { get; }

        public Guid PaymentSessionId { get; }

        public MegaPackPurchaseFormSource? Source { get; }
    }
}
