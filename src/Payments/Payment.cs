using System;
using System.Globalization;

namespace Monetization.Payments
{
    /// <summary>
    /// The session guid must be set before GenerateLink, which puts it into the link.
    /// </summary>
    public abstract class Payment
    {
        protected Guid PaymentSessionGuid { get; private set; }

        public void SetPaymentSessionGuid(Guid paymentSessionGuid)
        {
            PaymentSessionGuid = paymentSessionGuid;
        }

        public abstract string GenerateLink();

        /// <summary>
        /// Two decimals with an invariant dot, e.g. 9.5 gives "9.50".
        /// </summary>
        protected static string FormatAmount(decimal amount)
        {
            return amount.ToString("0.00", CultureInfo.InvariantCulture);
        }
    }
}
