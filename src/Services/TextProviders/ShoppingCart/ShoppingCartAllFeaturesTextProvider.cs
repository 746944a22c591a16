/*
 * Builds the feature lists for the all-features shopping cart, one per context: main product,
 * second conversion, Mp3, Url and Dvd. The constructor decides once from a build toggle and two
 * split tests, so an instance keeps the groups that applied when it was made. With the toggle on,
 * one seven-entry list serves every context. Otherwise the low-resolution test picks the main list
 * and the first-conversion test picks the second-conversion list, while the Mp3, Url and Dvd lists
 * are fixed.
 */
using System.Collections.Generic;
using SplitTesting;
using Toggling;

namespace Monetization.Services.TextProviders.ShoppingCart
{
    using Monetization.Resources;

    public class ShoppingCartAllFeaturesTextProvider
    {
        public ShoppingCartAllFeaturesTextProvider()
        {
            // This empty list is filled only on the toggle path; every other path replaces it with
            // a new list.
            ProductFeatures = new List<string>();
           
            if (Configuration.IsEnabled<FoundlingBuildConfigToggle>())
            {
                ProductFeatures.AddRange(new List<string>
                {
                    Monetization.FoundlingMegaPackFeatureNewDesign7,
                    Monetization.FoundlingMegaPackFeatureNewDesign1,
                    Monetization.FoundlingMegaPackFeatureNewDesign2,
                    Monetization.FoundlingMegaPackFeatureNewDesign3,
                    Monetization.FoundlingMegaPackFeatureNewDesign4,
                    Monetization.FoundlingMegaPackFeatureNewDesign5,
                    Monetization.FoundlingMegaPackFeatureNewDesign6,
                });

                // All five properties now refer to the same list object, so adding to any one of
                // them changes what every context shows.
                SecondConversionProductFeatures = Mp3ProductFeatures = UrlProductFeatures = DvdProductFeatures = ProductFeatures;
                // Returning here skips both split-test lookups, so neither test is queried when
                // the toggle is on.
                return;
            }

            // Both branches give eight entries. The enabled group's list starts with the entries
            // numbered 13 and 11 and drops 2 and 9.
            if (SplitTesting.SplitTests.Get<SplitTesting.Tests.LowResolutionSplitTest>().AddedAndRolledWith(SplitTesting.Tests.LowResolutionSplitTest.Groups.Enabled))
            {
                ProductFeatures = new List<string>
                {
                    Monetization.FVCMegaPackFeatureNewDesign13,
                    Monetization.FVCMegaPackFeatureNewDesign11,
                    Monetization.FVCMegaPackFeatureNewDesign1,
                    Monetization.FVCMegaPackFeatureNewDesign10,
                    Monetization.FVCMegaPackFeatureNewDesign6,
                    Monetization.FVCMegaPackFeatureNewDesign7,
                    Monetization.FVCMegaPackFeatureNewDesign8,
                    Monetization.FVCMegaPackFeatureNewDesign4
                };
            }
            else
            {
                ProductFeatures = new List<string>
                {
                    Monetization.FVCMegaPackFeatureNewDesign1,
                    Monetization.FVCMegaPackFeatureNewDesign2,
                        Monetization.FVCMegaPackFeatureNewDesign9,
                        Monetization.FVCMegaPackFeatureNewDesign10,
                        Monetization.FVCMegaPackFeatureNewDesign6,
                        Monetization.FVCMegaPackFeatureNewDesign7,
                        Monetization.FVCMegaPackFeatureNewDesign8,
                        Monetization.FVCMegaPackFeatureNewDesign4
                };
            }

            if (SplitTesting.SplitTests.Get<SplitTesting.Tests.MainFreeFirstConversionSplitTest>().AddedAndRolledWith(SplitTesting.Tests.MainFreeFirstConversionSplitTest.Groups.Enabled))
            {
                // In the enabled group the second conversion gets nine entries of its own: the
                // low-resolution-off main list with entry 11 in front.
                SecondConversionProductFeatures = new List<string>
                {
                    Monetization.FVCMegaPackFeatureNewDesign11,
                        Monetization.FVCMegaPackFeatureNewDesign1,
                        Monetization.FVCMegaPackFeatureNewDesign2,
                        Monetization.FVCMegaPackFeatureNewDesign9,
                        Monetization.FVCMegaPackFeatureNewDesign10,
                        Monetization.FVCMegaPackFeatureNewDesign6,
                        Monetization.FVCMegaPackFeatureNewDesign7,
                        Monetization.FVCMegaPackFeatureNewDesign8,
                        Monetization.FVCMegaPackFeatureNewDesign4
                };
            }
            else
            {
                // Here SecondConversionProductFeatures is the same object as ProductFeatures. For
                // example, with the low-resolution group enabled, both start with entries 13 and
                // 11.
                SecondConversionProductFeatures = ProductFeatures;
            }

            // The Mp3, Url and Dvd lists below ignore both split tests. Mp3 and Url hold eight
            // entries each and differ only in their first entry, while Dvd holds seven.
            Mp3ProductFeatures = new List<string>
            {
                Monetization.FVCMegaPackFeatureNewDesign12,
                Monetization.FVCMegaPackFeatureNewDesign2,
                Monetization.FVCMegaPackFeatureNewDesign1,
                Monetization.FVCMegaPackFeatureNewDesign9,
                Monetization.FVCMegaPackFeatureNewDesign10,
                Monetization.FVCMegaPackFeatureNewDesign7,
                Monetization.FVCMegaPackFeatureNewDesign8,
                Monetization.FVCMegaPackFeatureNewDesign4
            };

            UrlProductFeatures = new List<string>
            {
                Monetization.FVCMegaPackFeatureNewDesign14,
                Monetization.FVCMegaPackFeatureNewDesign2,
                Monetization.FVCMegaPackFeatureNewDesign1,
                Monetization.FVCMegaPackFeatureNewDesign9,
                Monetization.FVCMegaPackFeatureNewDesign10,
                Monetization.FVCMegaPackFeatureNewDesign7,
                Monetization.FVCMegaPackFeatureNewDesign8,
                Monetization.FVCMegaPackFeatureNewDesign4
            };

            DvdProductFeatures = new List<string>
            {
                Monetization.FVCMegaPackFeatureNewDesign2,
                Monetization.FVCMegaPackFeatureNewDesign15,
                Monetization.FVCMegaPackFeatureNewDesign4,
                Monetization.FVCMegaPackFeatureNewDesign1,
                Monetization.FVCMegaPackFeatureNewDesign9,
                Monetization.FVCMegaPackFeatureNewDesign10,
                Monetization.FVCMegaPackFeatureNewDesign8
            };
        }

        /// <summary>
        /// ProductFeatures and Mp3ProductFeatures can only be set in the constructor. The Url, Dvd
        /// and second-conversion lists have public setters, so callers can swap them later.
        /// </summary>
        public List<string> ProductFeatures { get; }
        public List<string> Mp3ProductFeatures { get; }
        public List<string> UrlProductFeatures { get; set; }
        public List<string> DvdProductFeatures { get; set; }
        public List<string> SecondConversionProductFeatures { get; set; }

        /// <summary>
        /// Both titles read their resource on each get rather than being stored.
        /// </summary>
        public string InAppCheckoutAllProductFeaturesTitle
            => Monetization.InappCheckoutAllProductFeaturesTitle;

        public string InAppCheckoutSpecialOffer 
            => Monetization.InappCheckoutSpecialOffer;
    }
}
