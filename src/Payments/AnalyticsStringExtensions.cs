/*
 * Turns payment enums into analytics strings made from their member names.
 */
namespace Monetization.Payments
{
    public static class AnalyticsStringExtensions
    {
        /// <summary>
        /// The pack comes first, then "_", then the product. A product such as _1WeekTrial keeps
        /// its own leading "_", so the result then has "__" between the two names.
        /// </summary>
        public static string ToUserBehaviorAnalyticsString(this Products product, PackType pack)
        {
            return pack + "_" + product;
        }

        public static string ToUserBehaviorAnalyticsString(this OfferType offerType)
        {
            return offerType.ToString();
        }

        public static string ToAnalyticsString(this MegaPackPurchaseFormSource source)
        {
            return source.ToString();
        }
    }
}
