/*
 * The kind of offer; ToUserBehaviorAnalyticsString sends its member name.
 */
namespace Monetization.Payments
{
    public enum OfferType
    {
        OneTimePayment,
        Unlimited,
        LongPeriod,
        ShortPeriod,
        Trial
    }
}
