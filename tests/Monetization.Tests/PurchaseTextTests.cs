/*
 * Checks which resource texts the purchase text providers pick: in-app titles by product, pack
 * form texts that override the defaults, the king level feature list and the pack installed texts
 * with and without a pack name. Expected values come from the same resource classes, so the checks
 * do not depend on the wording.
 */
using Common;
using Monetization.Payments;
using Monetization.Services.TextProviders.InApp;
using Monetization.Services.TextProviders.KingLevel;
using Monetization.Services.TextProviders.PackForms;
using Monetization.Services.TextProviders.PackInstalled;
using Xunit;
using Texts = Monetization.Resources.Monetization;

namespace Monetization.Tests
{
    public class PurchaseTextTests
    {
        private static string TitleFor(Products product)
        {
            // Only the product decides the title; price, pack, type and currency are fixed.
            return new MegaPackInAppPaymentTextProvider(new Offer(1m, product, PackType.DravotoVideoConverterMegaPack, OfferType.Trial, Currency.USD)).Title;
        }

        [Fact]
        public void InAppTitles_FollowTheProductGroups()
        {
            // One product is tried per header.
            Assert.Equal(Texts.MegaPackOneweekTrialPurchaseHeader, TitleFor(Products._1WeekTrial999MM30m99P));
            Assert.Equal(Texts.MegaPackMonthlySubscriptionPurchaseHeader, TitleFor(Products.subscprice1m3p));
            Assert.Equal(Texts.MegaPackExitOfferPurchaseHeader, TitleFor(Products.r1WeekTrialX1399MM30m99PX60NN70));
            Assert.Equal(Texts.MegaPackDiscountPurchaseHeader, TitleFor(Products._1WeekTrialX50NN70));
            Assert.Equal(Texts.MegaPackLifetimePurchaseHeader, TitleFor(Products._1WeekTrialX70NN70));
            Assert.Equal(Texts.FVCMegaPackPurchaseHeader, TitleFor(Products.MegaPackTrialPeriodWithExit));
            // Without an offer the provider gives the FVC mega pack header.
            Assert.Equal(Texts.FVCMegaPackPurchaseHeader, new MegaPackInAppPaymentTextProvider().Title);
            Assert.Equal(Texts.FVCInstallDravotoVideoConverterWebPack, new WebPackInAppPaymentTextProvider().Title);
        }

        [Fact]
        public void PackForms_SetTheirOwnTextsOverTheBaseDefaults()
        {
            var newDesign = new MegaPackEverywhereNewDesignFormsTextProvider();
            // The new design body text is the choose-plan first row formatted with 80.
            Assert.Equal(string.Format(Texts.FsAdvancedSubscriptionChoosePlanTextFirstRow, 80), newDesign.PurchaseBodyDescriptionText);
            Assert.Equal(Texts.DescriptionTextForUnlimitedOffer, newDesign.DescriptionTextForUnlimitedOffer);

            var trial = new MegaPackEverywhereTrialFormsTextProvider();
            // Trial forms use the lifetime subtitle for the unlimited offer and set no additional
            // body text.
            Assert.Equal(Texts.MegaPackOfferSubtitleLifetime, trial.DescriptionTextForUnlimitedOffer);
            Assert.Null(trial.PurchaseBodyAdditionalDescriptionText);
            Assert.Equal(Texts.PayWithCardButtonText, new InfinitePackFormsTextProvider().PayWithCardButtonText);
        }

        [Fact]
        public void KingLevelForm_ListsFourFeaturesInOrder()
        {
            var texts = new KingLevelFormsTextProvider();

            // Exactly four features, in resource order 1 to 4.
            Assert.Equal(new[] { Texts.FvdKingPackFeature1, Texts.FvdKingPackFeature2, Texts.FvdKingPackFeature3, Texts.FvdKingPackFeature4 }, texts.KingPackFeatures);
            Assert.Equal(Texts.FVDInstallDravotoVideoDownloaderPremiumPack, texts.PurchaseHeader);
        }

        [Fact]
        public void PackInstalled_NamesThePackOrDropsThePlaceholder()
        {
            var named = new PackInstalledTextProvider("Web Pack");
            Assert.Contains("Web Pack", named.PackInstalledWindowTitle);
            Assert.Contains("Web Pack", named.PackInstalledWindowText);
            // The button uses the common OK text.
            Assert.Equal(DravotoCommon.OK, named.PackInstalledButtonText);

            var unnamed = new PackInstalledTextProvider(null);
            // A null name still gives texts with the %PackName% placeholder removed.
            Assert.DoesNotContain("%PackName%", unnamed.PackInstalledWindowTitle);
            Assert.DoesNotContain("%PackName%", unnamed.PackInstalledWindowText);
            // The web pack installed window uses the mega pack success button text.
            Assert.Equal(DravotoCommon.MegaPackInstalledSuccessButton, new WebPackInstalledTextProvider().PackInstalledButtonText);
        }
    }
}
