/*
 * Builds shorter feature lists for the one-week-trial shopping cart, plus the cart's title and
 * description strings. It uses the same toggle, split tests and five contexts as the all-features
 * cart, but each list holds two to four entries. All choices are made once at construction.
 */
using System.Collections.Generic;
using SplitTesting;
using Toggling;

namespace Monetization.Services.TextProviders.ShoppingCart
{
    using Monetization.Resources;

    public class ShoppingCartOneWeekTrialTextProvider
    {
        public ShoppingCartOneWeekTrialTextProvider()
        {
            // All five lists start empty because most steps below fill them with Add rather than
            // replacing them.
            ProductFeatures = new List<string>();
            Mp3ProductFeatures = new List<string>();
            UrlProductFeatures = new List<string>();
            DvdProductFeatures = new List<string>();
            SecondConversionProductFeatures = new List<string>();

            if (Configuration.IsEnabled<FoundlingBuildConfigToggle>())
            {
                ProductFeatures.Add(Monetization.FoundlingMegaPackFeatureNewDesign7);
                ProductFeatures.Add(Monetization.FoundlingMegaPackFeatureNewDesign1);
                ProductFeatures.Add(Monetization.FoundlingMegaPackFeatureNewDesign2);

                // All five properties now share one three-entry list, so a change through any of
                // them shows in all. The early return skips both split tests.
                SecondConversionProductFeatures = Mp3ProductFeatures = UrlProductFeatures = DvdProductFeatures = ProductFeatures;
                return;
            }

            // The enabled group starts the main list with entries 13 and 11; otherwise the list
            // gets 1 and 2.
            if (SplitTesting.SplitTests.Get<SplitTesting.Tests.LowResolutionSplitTest>().AddedAndRolledWith(SplitTesting.Tests.LowResolutionSplitTest.Groups.Enabled))
            {
                ProductFeatures.Add(Monetization.FVCMegaPackFeatureNewDesign13);
                ProductFeatures.Add(Monetization.FVCMegaPackFeatureNewDesign11);
            }
            else
            {
                ProductFeatures.Add(Monetization.FVCMegaPackFeatureNewDesign1);
                ProductFeatures.Add(Monetization.FVCMegaPackFeatureNewDesign2);
            }

            // In the enabled group the second conversion gets 11, 1 and 2 in the list created
            // above.
            if (SplitTesting.SplitTests.Get<SplitTesting.Tests.MainFreeFirstConversionSplitTest>().AddedAndRolledWith(SplitTesting.Tests.MainFreeFirstConversionSplitTest.Groups.Enabled))
            {
                SecondConversionProductFeatures.Add(Monetization.FVCMegaPackFeatureNewDesign11);
                SecondConversionProductFeatures.Add(Monetization.FVCMegaPackFeatureNewDesign1);
                SecondConversionProductFeatures.Add(Monetization.FVCMegaPackFeatureNewDesign2);
            }
            else
            {
                // Otherwise the empty list made earlier is dropped and the property points at
                // ProductFeatures, so both show the same two entries.
                SecondConversionProductFeatures = ProductFeatures;
            }

            // The Mp3, Url and Dvd lists do not depend on either split test.
            Mp3ProductFeatures.Add(Monetization.FVCMegaPackFeatureNewDesign12);
            Mp3ProductFeatures.Add(Monetization.FVCMegaPackFeatureNewDesign2);
            Mp3ProductFeatures.Add(Monetization.FVCMegaPackFeatureNewDesign1);

            UrlProductFeatures.Add(Monetization.FVCMegaPackFeatureNewDesign14);
            UrlProductFeatures.Add(Monetization.FVCMegaPackFeatureNewDesign2);
            UrlProductFeatures.Add(Monetization.FVCMegaPackFeatureNewDesign1);

            DvdProductFeatures.Add(Monetization.FVCMegaPackFeatureNewDesign2);
            DvdProductFeatures.Add(Monetization.FVCMegaPackFeatureNewDesign15);
            DvdProductFeatures.Add(Monetization.FVCMegaPackFeatureNewDesign4);
            DvdProductFeatures.Add(Monetization.FVCMegaPackFeatureNewDesign1);
        }

        public List<string> ProductFeatures { get; }
        public List<string> Mp3ProductFeatures { get; }
        public List<string> UrlProductFeatures { get; }
        public List<string> DvdProductFeatures { get; }
        public List<string> SecondConversionProductFeatures { get; set; }

        public string InAppCheckoutTwoProductFeaturesTitle
            => Monetization.InappCheckoutTwoProductFeaturesTitle;

        /// <summary>
        /// Every "2" character in the title resource becomes "3", including a 2 inside a larger
        /// number. Outside the toggle path, Mp3ProductFeatures holds three entries.
        /// </summary>
        public string Mp3InAppCheckoutTwoProductFeaturesTitle
            => Monetization.InappCheckoutTwoProductFeaturesTitle.Replace("2", "3");

        public string InAppCheckoutPartialProductFeaturesTitle 
            => Monetization.InappCheckoutPartialProductFeaturesTitle;

        /// <summary>
        /// These strings are read from resources on each get.
        /// </summary>
        public string InAppCheckoutSpecialOffer 
            => Monetization.InappCheckoutSpecialOffer;

        public string InAppCheckoutPromoDescription
            => Monetization.InappCheckoutPromoDescription;

        public string InAppCheckoutFinishChargeDescription
            => Monetization.InappCheckoutFinishChargeDescription;

        public string InAppCheckoutCancelTrialDescription 
            => Monetization.InappCheckoutCancelTrialDescription;
    }
}
