/*
 * Supplies the title for the pack's payment window: either a fixed generic header or a header
 * chosen from the product of a given offer. The offer constructor passes the offer's Product
 * through a switch. The switch groups product codes into five header kinds: trial, monthly
 * subscription, exit offer, discount and lifetime. Any other code falls back to the generic
 * header. Title is set once in the constructor and never changes afterwards.
 */
using Monetization.Payments;

namespace Monetization.Services.TextProviders.InApp
{
    using Monetization.Resources;

    public class MegaPackInAppPaymentTextProvider : IInAppPaymentTextProvider
    {
        public MegaPackInAppPaymentTextProvider()
        {
            Title = Monetization.FVCMegaPackPurchaseHeader;
        }

        public MegaPackInAppPaymentTextProvider(IOffer offer)
        {
            // The offer must not be null, because its Product is read without a check.
            Title = GetTitleByProduct(offer);
        }

        private static string GetTitleByProduct(IOffer offer)
            => DetermineHeaderByProduct(offer.Product);

        /// <summary>
        /// Example: Products.march50 gives the discount header, while a product not named in any
        /// case gives the same header as the parameterless constructor.
        /// </summary>
        private static string DetermineHeaderByProduct(Products product)
        {
            switch (product)
            {
                case Products._1WeekTrial:
                case Products._1weektrialR:
                case Products._1WeekTrial499MM30m99P:
                case Products._1WeekTrial999MM30m99P:
                case Products._1WeekTrial1399MM30m99P:
                case Products._1WeekTrialM30m99P:
                    return Monetization.MegaPackOneweekTrialPurchaseHeader;
                case Products._1MonthSubscription:
                case Products.subscprice1m2p:
                case Products.subscprice1m3p:
                case Products.subscprice1m4p:
                case Products.subscprice1m5p30:
                    return Monetization.MegaPackMonthlySubscriptionPurchaseHeader;
                case Products._1WeekTrialX2:
                case Products.r1WeekTrialX1399MM30m99PX50NN70:
                case Products.r1WeekTrialX1399MM30m99PX60NN70:
                case Products.r1WeekTrialX1399MM30m99PX80NN70:
                    return Monetization.MegaPackExitOfferPurchaseHeader;
                case Products.marchDiscount:
                case Products.march50:
                case Products._1WeekTrialX50NN70:
                case Products._1WeekTrialX60NN70:
                    return Monetization.MegaPackDiscountPurchaseHeader;
                case Products.unlimnonupgr:
                case Products._1WeekTrialX70NN70:
                case Products._1WeekTrialX80NN70:
                    return Monetization.MegaPackLifetimePurchaseHeader;
                default:
                {
                    return Monetization.FVCMegaPackPurchaseHeader;
                }
            }
        }

        public string Title { get; }
    }
}
