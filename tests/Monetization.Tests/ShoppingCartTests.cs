/*
 * Checks that the shopping cart link carries a JSON "data" parameter describing the app, the offer
 * and the localized texts. It also checks that the feature list shown depends on the purchase form
 * source, the split test groups and the Foundling build toggle. DataOf builds a link generator
 * with fixed settings, generates a link for an offer and parses the link's "data" query parameter.
 * FeaturesOf reads the feature array out of that data. Tests change global split tests and toggles
 * partway through, then build fresh text providers or data before asserting again.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Common;
using Monetization.Payments;
using Monetization.Payments.DefaultPaymentUriProviders;
using Monetization.Services.TextProviders.ShoppingCart;
using Newtonsoft.Json.Linq;
using SplitTesting;
using SplitTesting.Tests;
using Toggling;
using Xunit;
using Texts = Monetization.Resources.Monetization;

namespace Monetization.Tests
{
    /// <summary>
    /// Tests in one xUnit collection run one after another, so the global split test and toggle
    /// changes made here don't overlap with other tests in the same collection.
    /// </summary>
    [Collection(Collection)]
    public class ShoppingCartTests : GlobalStateTests
    {
        /// <summary>
        /// Shared trial offer: price 5 USD, renewing at 9.5 USD.
        /// </summary>
        private static readonly IOffer _trial = Offer(OfferType.Trial);

        private static IOffer Offer(OfferType type)
        {
            // Every offer shares price, product, pack and currency, and only the type varies, so
            // any difference in the data comes from the type alone.
            return new SubscriptionOffer(5m, Products._1WeekTrial, PackType.DravotoVideoConverterMegaPack, type, Currency.USD, renewalPrice: 9.5m);
        }

        /// <summary>
        /// A null source means the link is generated without a purchase form source.
        /// </summary>
        private static JObject DataOf(IOffer offer, MegaPackPurchaseFormSource? source = null)
        {
            // Culture "de-DE" is what the assert on "language" expects to come out as "de".
            var settings = new ApplicationSettings { Culture = "de-DE", TargetedVersion = "5.1", CurrentApplication = DravotoApplication.DravotoVideoDownloader };
            var generator = new ShoppingCartLinkGenerator("DE", new AnalyticsSender(), new DirectContextualCommerceUriProvider(new TestEnvironment()),
                new ShoppingCartAdditionalDataProvider(8080, settings, new ShoppingCartTextProviderFactory(), new InAppTexts()));

            // The generated link holds the data as a query parameter, and it is parsed here as a
            // JSON object.
            return JObject.Parse(Links.Param(generator.GenerateLinkFor(new PaymentInfo(new SessionIds(), offer, source)), "data"));
        }

        private static List<string> FeaturesOf(JObject data)
        {
            // Assert.Equal on these lists compares elements in order, so feature order is part of
            // what is tested.
            return data["localization_strings"]["features"].ToObject<List<string>>();
        }

        [Fact]
        public void ShoppingCartLink_CarriesTheAdditionalData()
        {
            JObject data = DataOf(Offer(OfferType.Unlimited));

            Assert.Equal(8080, (int)data["localServerPort"]);
            Assert.Equal("de", (string)data["language"]);
            Assert.Equal("5.1", (string)data["appVersion"]);
            Assert.Equal("DravotoVideoDownloader", (string)data["appName"]);
            Assert.Equal("Unlimited", (string)data["offerType"]);
            // Although the offer type is Unlimited, the expected header is the one-week trial
            // header, which matches the product that every Offer uses.
            Assert.Equal(Texts.MegaPackOneweekTrialPurchaseHeader, (string)data["localization_strings"]["product"]);
            Assert.Equal(Texts.InappCheckoutAllProductFeaturesTitle, (string)data["localization_strings"]["productsTitle"]);
            Assert.Equal(new ShoppingCartAllFeaturesTextProvider().ProductFeatures, FeaturesOf(data));
        }

        [Fact]
        public void TrialData_FillsRenewalPriceAndDate()
        {
            var renewal = (string)DataOf(_trial)["localization_strings"]["trialRenewDescription"];

            // The 9.5m renewal price is expected as the currency code followed by two decimals.
            Assert.Contains("USD 9.50", renewal);
            // The renewal date is expected seven days from today, written as a short date in the
            // current UI culture.
            Assert.Contains(DateTime.Now.AddDays(7).ToString("d", CultureInfo.CurrentUICulture), renewal);
            // No "%" may remain, so every placeholder in the template must be filled.
            Assert.DoesNotContain("%", renewal);
        }

        [Fact]
        public void Features_FoundlingWinsOverSplitTestWhichWinsOverSource()
        {
            var trialTexts = new ShoppingCartOneWeekTrialTextProvider();
            // Without split tests or the toggle, the source picks the list: Mp3Pl gives the DVD
            // features, Mp3 gives the MP3 features, and Url with a LongPeriod offer gives the
            // all-features URL list.
            Assert.Equal(trialTexts.DvdProductFeatures, FeaturesOf(DataOf(_trial, MegaPackPurchaseFormSource.NewCallToActionMp3Pl)));
            Assert.Equal(trialTexts.Mp3ProductFeatures, FeaturesOf(DataOf(_trial, MegaPackPurchaseFormSource.NewCallToActionMp3)));
            Assert.Equal(new ShoppingCartAllFeaturesTextProvider().UrlProductFeatures,
                FeaturesOf(DataOf(Offer(OfferType.LongPeriod), MegaPackPurchaseFormSource.NewCallToActionUrl)));

            // With the first-conversion group enabled, the same Mp3Pl source now yields the
            // second-conversion features, so the split test outranks the source.
            SplitTests.Get<MainFreeFirstConversionSplitTest>().AddAndRollWith(MainFreeFirstConversionSplitTest.Groups.Enabled);
            Assert.Equal(new ShoppingCartOneWeekTrialTextProvider().SecondConversionProductFeatures, FeaturesOf(DataOf(_trial, MegaPackPurchaseFormSource.NewCallToActionMp3Pl)));

            // The Foundling toggle outranks both and also changes the reported app name.
            Configuration.SetEnabled<FoundlingBuildConfigToggle>(true);
            JObject data = DataOf(_trial, MegaPackPurchaseFormSource.NewCallToActionMp3Pl);
            Assert.Equal(new[] { Texts.FoundlingMegaPackFeatureNewDesign7, Texts.FoundlingMegaPackFeatureNewDesign1, Texts.FoundlingMegaPackFeatureNewDesign2 }, FeaturesOf(data));
            Assert.Equal("Foundling", (string)data["appName"]);
        }

        [Fact]
        public void AllFeatures_FollowTheSplitTestsAndTheFoundlingBuild()
        {
            var features = new ShoppingCartAllFeaturesTextProvider();
            Assert.Equal(8, features.ProductFeatures.Count);
            // By default the second-conversion list is the very same list instance as the product
            // list.
            Assert.Same(features.ProductFeatures, features.SecondConversionProductFeatures);
            Assert.Equal(7, features.DvdProductFeatures.Count);

            SplitTests.Get<LowResolutionSplitTest>().AddAndRollWith(LowResolutionSplitTest.Groups.Enabled);
            SplitTests.Get<MainFreeFirstConversionSplitTest>().AddAndRollWith(MainFreeFirstConversionSplitTest.Groups.Enabled);
            features = new ShoppingCartAllFeaturesTextProvider();
            // With both split tests enabled, the product list starts with feature 13 and then 11,
            // while the second-conversion list becomes a separate list of nine that leads with 11.
            Assert.Equal(new[] { Texts.FVCMegaPackFeatureNewDesign13, Texts.FVCMegaPackFeatureNewDesign11 }, features.ProductFeatures.Take(2));
            Assert.Equal(9, features.SecondConversionProductFeatures.Count);
            Assert.Equal(Texts.FVCMegaPackFeatureNewDesign11, features.SecondConversionProductFeatures[0]);

            Configuration.SetEnabled<FoundlingBuildConfigToggle>(true);
            features = new ShoppingCartAllFeaturesTextProvider();
            Assert.Equal(7, features.ProductFeatures.Count);
            // In the Foundling build the product list is the same instance as the DVD list and has
            // seven entries.
            Assert.Same(features.ProductFeatures, features.DvdProductFeatures);
        }

        [Fact]
        public void OneWeekTrialFeatures_FollowTheSplitTests()
        {
            var features = new ShoppingCartOneWeekTrialTextProvider();
            Assert.Equal(new[] { Texts.FVCMegaPackFeatureNewDesign1, Texts.FVCMegaPackFeatureNewDesign2 }, features.ProductFeatures);
            Assert.Same(features.ProductFeatures, features.SecondConversionProductFeatures);
            Assert.Equal(4, features.DvdProductFeatures.Count);

            SplitTests.Get<LowResolutionSplitTest>().AddAndRollWith(LowResolutionSplitTest.Groups.Enabled);
            SplitTests.Get<MainFreeFirstConversionSplitTest>().AddAndRollWith(MainFreeFirstConversionSplitTest.Groups.Enabled);
            features = new ShoppingCartOneWeekTrialTextProvider();
            Assert.Equal(new[] { Texts.FVCMegaPackFeatureNewDesign13, Texts.FVCMegaPackFeatureNewDesign11 }, features.ProductFeatures);
            // The second-conversion list puts feature 11 in front of the two default trial
            // features.
            Assert.Equal(new[] { Texts.FVCMegaPackFeatureNewDesign11, Texts.FVCMegaPackFeatureNewDesign1, Texts.FVCMegaPackFeatureNewDesign2 }, features.SecondConversionProductFeatures);
        }

        [Fact]
        public void Mp3Title_CountsThreeFeatures()
        {
            string title = new ShoppingCartOneWeekTrialTextProvider().Mp3InAppCheckoutTwoProductFeaturesTitle;

            // The title is expected to count three features and must not mention two.
            Assert.Contains("3", title);
            Assert.DoesNotContain("2", title);
        }
    }
}
