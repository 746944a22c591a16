/*
 * Lists the products. Undefined is the first member and the default, and GetCanonicalProductId
 * rejects it, so any product sent to the store must be set explicitly. No two names here give the
 * same id once a leading "_" is trimmed and the name is lower-cased.
 */
namespace Monetization.Payments
{
    /// <summary>
    /// The store products. A name with a leading digit carries the '_' that C# needs; the store id
    /// drops it (see OfferNameToCanonicalProductIdMapping).
    /// </summary>
    public enum Products
    {
        /// <summary>
        /// The default value; GetCanonicalProductId throws InvalidOperationException for it.
        /// </summary>
        Undefined,
        Pack1Year,
        PackUnlimited,
        FVDPack,
        FVDPack1Year,
        FVDPackUnlimited,
        PremiumConversion1Month,
        PremiumConversion1Year,
        PremiumConversionUnlimited,
        PremiumPack1Month,
        PremiumPack1Year,
        PremiumPackUnlimited,
        PremiumPackSaleExitOffer,
        PremiumPackSaleFrameClose,
        PremiumPackSaleMergeBranding,
        PremiumPackSubscription1Month,
        PremiumPackSubscription6Months,
        MegaPackTrialPeriodWithExit,
        MegaPackTrialPeriodWithExitV58,
        MegaPackTrialWithExit,
        MegaPackUnlimited,
        MegaPackWithExit,
        StandardMonthlyMegaPackTrialPeriod,
        StandardMonthlyMegaPackV58,
        /// <summary>
        /// From here on, ids drop the leading "_", e.g. _1MonthSubscription gives
        /// "1monthsubscription".
        /// </summary>
        _1MonthSubscription,
        _1WeekTrial,
        /// <summary>
        /// Gives "1weektrialr", which differs from _1WeekTrial's "1weektrial" only by the final r.
        /// </summary>
        _1weektrialR,
        _1WeekTrial499MM30m99P,
        _1WeekTrial999MM30m99P,
        _1WeekTrial1399MM30m99P,
        _1WeekTrialM30m99P,
        _1WeekTrialX2,
        _1WeekTrialX50NN70,
        _1WeekTrialX60NN70,
        _1WeekTrialX70NN70,
        _1WeekTrialX80NN70,
        /// <summary>
        /// These start with "r", which is kept, e.g. "r1weektrialx1399mm30m99px50nn70".
        /// </summary>
        r1WeekTrialX1399MM30m99PX50NN70,
        r1WeekTrialX1399MM30m99PX60NN70,
        r1WeekTrialX1399MM30m99PX80NN70,
        /// <summary>
        /// Already lower case, so each id equals its name, e.g. "subscprice1m2p".
        /// </summary>
        subscprice1m2p,
        subscprice1m3p,
        subscprice1m4p,
        subscprice1m5p30,
        marchDiscount,
        march50,
        unlimnonupgr
    }
}
