/*
 * Builds mega-pack offers for the converter. The trial, one-month and unlimited offers take prices
 * from a subscription prices provider and crossed-out prices from the same object. The exit offer
 * is built from a separate unlimited price and a discount amount. Which trial and monthly product
 * is used depends first on a build toggle and then on a split test, and the currency is fixed at
 * construction.
 */
using System.Collections.Generic;
using Monetization.Payments.PriceProvidersInterfaces;

namespace Monetization.Payments
{
    public class PackOffersFactory : IPackOffersFactory
    {
        private readonly Currency _currency;

        public PackOffersFactory(IOfferCurrencyProvider offerCurrencyProvider)
        {
            _currency = offerCurrencyProvider.GetCurrency();
        }

        public IEnumerable<IOffer> GetMegaPackEverywhereOffers(ISubscriptionPricesProvider subscriptionPricesProvider)
        {
            // The provider must also implement ICrossedOutSubscriptionPricesProvider. Otherwise
            // this cast throws InvalidCastException before any offer is built.
            ICrossedOutSubscriptionPricesProvider crossedOutSubscriptionPricesProvider = (ICrossedOutSubscriptionPricesProvider)subscriptionPricesProvider;
            Products megaPackUnlimited = GetMegaPackUnlimited();
            Products trialProduct = GetMegaPackTrial();
            Products megaPackOneMonthProduct = GetMegaPackOneMonth();
            var megaUnlimitedOffer = new Offer(subscriptionPricesProvider.GetUnlimitedPeriodPrice(), megaPackUnlimited, PackType.DravotoVideoConverterMegaPack, OfferType.Unlimited, _currency, crossedOutPrice: crossedOutSubscriptionPricesProvider.GetCrossedOutUnlimitedPeriodPrice());
            // The trial is charged the initial short-period price and renews at the regular
            // short-period price. Its crossed-out price is the short-period one.
            var oneWeekTrialOffer = new SubscriptionOffer(subscriptionPricesProvider.GetInitialShortPeriodPrice(), trialProduct, PackType.DravotoVideoConverterMegaPack, OfferType.Trial, _currency, crossedOutPrice: crossedOutSubscriptionPricesProvider.GetCrossedOutShortPeriodPrice(), renewalPrice: subscriptionPricesProvider.GetShortPeriodPrice());
            // This monthly offer takes the initial long-period price and the long-period
            // crossed-out price, yet its type is ShortPeriod.
            var oneMonthMonthlyOffer = new SubscriptionOffer(subscriptionPricesProvider.GetInitialLongPeriodPrice(), megaPackOneMonthProduct, PackType.DravotoVideoConverterMegaPack, OfferType.ShortPeriod, _currency, crossedOutPrice: crossedOutSubscriptionPricesProvider.GetCrossedOutLongPeriodPrice());
            // The order is trial, monthly, then unlimited.
            return new IOffer[] { oneWeekTrialOffer, oneMonthMonthlyOffer, megaUnlimitedOffer };
        }

        private static Products GetMegaPackOneMonth()
        {
            // The build toggle is checked first and overrides the split test. Only when the toggle
            // is off and the split test is added and rolled into Enabled does the V58 product get
            // chosen.
            if (Toggling.Configuration.IsEnabled<Toggling.FoundlingBuildConfigToggle>()) return Products.StandardMonthlyMegaPackTrialPeriod;
            if (SplitTesting.SplitTests.Get<SplitTesting.Tests.TrialFor60SplitTest>().AddedAndRolledWith(SplitTesting.Tests.TrialFor60SplitTest.Groups.Enabled)) return Products.StandardMonthlyMegaPackV58;
            return Products.StandardMonthlyMegaPackTrialPeriod;
        }

        private static Products GetMegaPackTrial()
        {
            if (Toggling.Configuration.IsEnabled<Toggling.FoundlingBuildConfigToggle>()) return Products.MegaPackTrialPeriodWithExit;
            if (SplitTesting.SplitTests.Get<SplitTesting.Tests.TrialFor60SplitTest>().AddedAndRolledWith(SplitTesting.Tests.TrialFor60SplitTest.Groups.Enabled)) return Products.MegaPackTrialPeriodWithExitV58;
            return Products.MegaPackTrialPeriodWithExit;
        }

        private static Products GetMegaPackUnlimited()
        {
            return Products.MegaPackUnlimited;
        }

        private static Products GetMegaPackExitOffer()
        {
            return Products.MegaPackWithExit;
        }

        /// <summary>
        /// The exit offer always uses MegaPackWithExit with type Unlimited. The discount comes from
        /// the given provider rather than a constant.
        /// </summary>
        public IOffer GetPackThroughExitOffer(IUnlimitedPriceProvider exitOfferPriceProvider, IDiscountAmountProvider exitOfferDiscountAmountProvider)
        {
            return new Offer(exitOfferPriceProvider.GetUnlimitedPrice(), GetMegaPackExitOffer(), PackType.DravotoVideoConverterMegaPack, OfferType.Unlimited, _currency, discountAmount: exitOfferDiscountAmountProvider.GetDiscountAmount());
        }
    }
}
