/*
 * Checks which products, types and prices the pack offer factories build from the doubles' fixed
 * prices, and how the trial split test and the Foundling build toggle change them. The class joins
 * the global state collection, so its toggle and split test changes run serially and are undone by
 * GlobalStateTests after each test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monetization.Payments;
using SplitTesting;
using SplitTesting.Tests;
using Toggling;
using Xunit;

namespace Monetization.Tests
{
    [Collection(Collection)]
    public class OfferTests : GlobalStateTests
    {
        private static Products[] MegaPackProducts()
        {
            // Both the constructor and the method get crossed-out prices; either one alone would
            // not do.
            return new PackOffersFactory(new CrossedOutPrices()).GetMegaPackEverywhereOffers(new CrossedOutPrices()).Select(offer => offer.Product).ToArray();
        }

        [Fact]
        public void PackOffersFactory_BuildsTrialMonthAndUnlimitedOffers()
        {
            List<Offer> offers = new PackOffersFactory(new CrossedOutPrices()).GetMegaPackEverywhereOffers(new CrossedOutPrices()).Cast<Offer>().ToList();

            Assert.Equal(new[] { Products.MegaPackTrialPeriodWithExit, Products.StandardMonthlyMegaPackTrialPeriod, Products.MegaPackUnlimited }, offers.Select(offer => offer.Product).ToArray());
            Assert.Equal(new[] { OfferType.Trial, OfferType.ShortPeriod, OfferType.Unlimited }, offers.Select(offer => offer.Type).ToArray());
            // Trial, short period and unlimited cost 1, 2 and 30 with the doubles' prices.
            Assert.Equal(new[] { 1m, 2m, 30m }, offers.Select(offer => offer.TotalPrice));
            Assert.Equal(new decimal?[] { 100m, 200m, 300m }, offers.Select(offer => offer.CrossedOutPrice));
            // The trial renews at the short period price, 10.
            Assert.Equal(10m, ((SubscriptionOffer)offers[0]).RenewalPrice);
            Assert.All(offers, offer => Assert.Equal(Currency.EUR, offer.Currency));
        }

        [Fact]
        public void PackOffersFactory_ExitOfferTakesOffTheDiscount()
        {
            // Three Prices instances fill the three provider arguments.
            var offer = (Offer)new PackOffersFactory(new Prices()).GetPackThroughExitOffer(new Prices(), new Prices());

            Assert.Equal(Products.MegaPackWithExit, offer.Product);
            Assert.Equal(OfferType.Unlimited, offer.Type);
            // The unlimited price 40 less the discount 5 gives 35, with no crossed-out price.
            Assert.Equal(35m, offer.TotalPrice);
            Assert.Null(offer.CrossedOutPrice);
        }

        [Fact]
        public void PackOffersFactory_NeedsCrossedOutPrices()
        {
            // Plain Prices lacks the crossed-out price interface, so the factory's cast fails.
            Assert.Throws<InvalidCastException>(() => new PackOffersFactory(new Prices()).GetMegaPackEverywhereOffers(new Prices()));
        }

        [Fact]
        public void PackOffersFactory_FoundlingBuildWinsOverTheTrialSplitTest()
        {
            // The Enabled trial group switches the first two products to V58 ones, while the
            // unlimited product stays.
            SplitTests.Get<TrialFor60SplitTest>().AddAndRollWith(TrialFor60SplitTest.Groups.Enabled);
            Assert.Equal(new[] { Products.MegaPackTrialPeriodWithExitV58, Products.StandardMonthlyMegaPackV58, Products.MegaPackUnlimited }, MegaPackProducts());

            // With the toggle on, the same Enabled roll no longer counts and the default products
            // return.
            Configuration.SetEnabled<FoundlingBuildConfigToggle>(true);
            Assert.Equal(new[] { Products.MegaPackTrialPeriodWithExit, Products.StandardMonthlyMegaPackTrialPeriod, Products.MegaPackUnlimited }, MegaPackProducts());
        }

        [Fact]
        public void FvdPackOffersFactory_BuildsShortLongAndUnlimitedOffers()
        {
            List<IOffer> offers = new FvdPackOffersFactory(new Prices()).GetPremiumPackOffers(new Prices()).ToList();

            Assert.Equal(new[] { Products.PremiumPackSubscription1Month, Products.PremiumPackSubscription6Months, Products.PremiumPackUnlimited }, offers.Select(offer => offer.Product).ToArray());
            Assert.Equal(new[] { 10m, 20m, 30m }, offers.Select(offer => offer.TotalPrice));
            // The two periods are subscriptions; unlimited is a plain Offer.
            Assert.Equal(new[] { typeof(SubscriptionOffer), typeof(SubscriptionOffer), typeof(Offer) }, offers.Select(offer => offer.GetType()));
            Assert.All(offers, offer => Assert.Equal(PackType.DravotoVideoDownloaderPremiumPack, offer.Pack));
        }
    }
}
