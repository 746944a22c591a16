/*
 * Assembles extra data sent with a shopping-cart payment. The data holds local server port,
 * language, version, app name, offer type, a branding logo URL and offer-specific localized
 * strings. Language, version and app name are resolved once in the constructor, while the strings
 * are chosen for each call. Feature lists depend on a build toggle, then a split test, then the
 * purchase-form source. Trial offers also get renewal text with the price and date substituted in.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Common;
using Monetization.Services.TextProviders.InApp;
using Monetization.Services.TextProviders.ShoppingCart;
using SplitTesting;
using SplitTesting.Tests;
using Toggling;

namespace Monetization.Payments
{
    public class ShoppingCartAdditionalDataProvider : IShoppingCartAdditionalDataProvider
    {
        private readonly int? _localServerPort;
        private readonly string _language;
        private readonly string _appVersion;
        private readonly string _appName;
        private readonly ShoppingCartTextProviderFactory _shoppingCartTextProviderFactory;
        private readonly IInAppPaymentTextProviderFactory _inAppPaymentTextProviderFactory;

        public ShoppingCartAdditionalDataProvider(int? localServerPort, ApplicationSettings applicationSettings, ShoppingCartTextProviderFactory shoppingCartTextProviderFactory, IInAppPaymentTextProviderFactory inAppPaymentTextProviderFactory)
        {
            _localServerPort = localServerPort;
            // Keeps only the two-letter ISO language of the configured culture, for example "de"
            // for "de-DE". An unknown culture name makes GetCultureInfo throw here.
            _language = CultureInfo.GetCultureInfo(applicationSettings.Culture).TwoLetterISOLanguageName;
            _appVersion = applicationSettings.TargetedVersion;
            // When the build toggle is enabled the app name is the fixed "Foundling", regardless
            // of the current application setting.
            _appName = Configuration.IsEnabled<FoundlingBuildConfigToggle>() ? "Foundling" : applicationSettings.CurrentApplication.ToString();
            _shoppingCartTextProviderFactory = shoppingCartTextProviderFactory;
            _inAppPaymentTextProviderFactory = inAppPaymentTextProviderFactory;
        }

        public object Provide(IPaymentInfo paymentInfo)
        {
            // Returns an anonymous object, so its property names, including localization_strings,
            // are the field names that consumers see.
            return new
            {
                localServerPort = _localServerPort,
                language = _language,
                appVersion = _appVersion,
                appName = _appName,
                offerType = paymentInfo.Offer.Type.ToString(),
                localization_strings = GetLocalizationStrings(paymentInfo),
                brandingAppLogoPath = "https://static.dravoto.example/mbl/images/mega_transparent.png"
            };
        }

        private object GetLocalizationStrings(IPaymentInfo paymentInfo)
        {
            IInAppPaymentTextProvider inAppPaymentTextProvider = _inAppPaymentTextProviderFactory.GetTextProvider(paymentInfo.Offer);
            ShoppingCartOneWeekTrialTextProvider oneWeekTrial = _shoppingCartTextProviderFactory.OneWeekTrial;
            ShoppingCartAllFeaturesTextProvider allFeatures = _shoppingCartTextProviderFactory.AllFeatures;

            // One-time, unlimited, long and short period offers all share the all-features texts.
            // Only Trial gets the one-week texts plus the promo, cancel and renew descriptions.
            switch (paymentInfo.Offer.Type)
            {
                case OfferType.OneTimePayment:
                case OfferType.Unlimited:
                case OfferType.LongPeriod:
                case OfferType.ShortPeriod:
                    var allProductFeatures = GetAllProductFeaturesBySource(paymentInfo, allFeatures);
                    return new
                    {
                        product = inAppPaymentTextProvider.Title,
                        features = allProductFeatures,
                        productsTitle = allFeatures.InAppCheckoutAllProductFeaturesTitle,
                        specialOffer = allFeatures.InAppCheckoutSpecialOffer
                    };
                case OfferType.Trial:
                    var oneWeekFeatures = GetOneWeekProductFeatures(paymentInfo, oneWeekTrial);
                    return new
                    {
                        product = inAppPaymentTextProvider.Title,
                        features = oneWeekFeatures,
                        productsTitle = oneWeekTrial.InAppCheckoutPartialProductFeaturesTitle,
                        specialOffer = oneWeekTrial.InAppCheckoutSpecialOffer,
                        trialPromoDescription = oneWeekTrial.InAppCheckoutPromoDescription,
                        trialCancelDescription = oneWeekTrial.InAppCheckoutCancelTrialDescription,
                        trialRenewDescription = PatchTrialRenewInformation(oneWeekTrial.InAppCheckoutFinishChargeDescription, paymentInfo)
                    };
                // Any other offer type throws NotSupportedException, so a new OfferType needs a
                // case here.
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Selection order is: build toggle gives the default list, then the enabled split test
        /// gives the second-conversion list, then the source picks URL, MP3 or DVD lists. The Mp3Pl
        /// source maps to the DVD list, and unlisted sources fall back to the default list.
        /// </summary>
        private static List<string> GetOneWeekProductFeatures(IPaymentInfo paymentInfo, ShoppingCartOneWeekTrialTextProvider shoppingCartOneWeekTrialTextProvider)
        {
            if (Configuration.IsEnabled<FoundlingBuildConfigToggle>())
            {
                return shoppingCartOneWeekTrialTextProvider.ProductFeatures;
            }

            if (SplitTests.Get<MainFreeFirstConversionSplitTest>().AddedAndRolledWith(MainFreeFirstConversionSplitTest.Groups.Enabled))
            {
                return shoppingCartOneWeekTrialTextProvider.SecondConversionProductFeatures;
            }

            switch (paymentInfo.Source)
            {
                case MegaPackPurchaseFormSource.NewCallToActionUrl:
                    return shoppingCartOneWeekTrialTextProvider.UrlProductFeatures;
                case MegaPackPurchaseFormSource.NewCallToActionMp3:
                    return shoppingCartOneWeekTrialTextProvider.Mp3ProductFeatures;
                case MegaPackPurchaseFormSource.NewCallToActionMp3Pl:
                case MegaPackPurchaseFormSource.NewCallToActionDvd:
                case MegaPackPurchaseFormSource.NewCallToActionDvdMenu:
                case MegaPackPurchaseFormSource.NewCallToActionDvdPl:
                    return shoppingCartOneWeekTrialTextProvider.DvdProductFeatures;
                default:
                    return shoppingCartOneWeekTrialTextProvider.ProductFeatures;
            }
        }

        /// <summary>
        /// Uses the same precedence and source mapping as the one-week variant but reads from the
        /// all-features text provider.
        /// </summary>
        private static List<string> GetAllProductFeaturesBySource(IPaymentInfo paymentInfo, ShoppingCartAllFeaturesTextProvider shoppingCartAllFeaturesTextProvider)
        {
            if (Configuration.IsEnabled<FoundlingBuildConfigToggle>())
            {
                return shoppingCartAllFeaturesTextProvider.ProductFeatures;
            }

            if (SplitTests.Get<MainFreeFirstConversionSplitTest>().AddedAndRolledWith(MainFreeFirstConversionSplitTest.Groups.Enabled))
            {
                return shoppingCartAllFeaturesTextProvider.SecondConversionProductFeatures;
            }

            switch (paymentInfo.Source)
            {
                case MegaPackPurchaseFormSource.NewCallToActionUrl:
                    return shoppingCartAllFeaturesTextProvider.UrlProductFeatures;
                case MegaPackPurchaseFormSource.NewCallToActionMp3:
                    return shoppingCartAllFeaturesTextProvider.Mp3ProductFeatures;
                case MegaPackPurchaseFormSource.NewCallToActionMp3Pl:
                case MegaPackPurchaseFormSource.NewCallToActionDvd:
                case MegaPackPurchaseFormSource.NewCallToActionDvdMenu:
                case MegaPackPurchaseFormSource.NewCallToActionDvdPl:
                    return shoppingCartAllFeaturesTextProvider.DvdProductFeatures;
                default:
                    return shoppingCartAllFeaturesTextProvider.ProductFeatures;
            }
        }

        /// <summary>
        /// Fills %price% and %date% in the renewal text. If source is null the whole Replace chain
        /// short-circuits to null and the renew date is not computed.
        /// </summary>
        private string PatchTrialRenewInformation(string source, IPaymentInfo paymentInfo)
        {
            var subscriptionOffer = paymentInfo.Offer as SubscriptionOffer;
            // The price is formatted invariantly with two decimals. For example, if ToCurrencyCode
            // yields "USD" and RenewalPrice is 9.9, this produces "USD 9.90".
            var paymentString = $"{subscriptionOffer?.Currency.ToCurrencyCode()} {subscriptionOffer?.RenewalPrice.ToString("0.00", CultureInfo.InvariantCulture)}";
            return source
                ?.Replace("%price%", paymentString)
                .Replace("%date%", GetSubscriptionRenewDate(subscriptionOffer).ToString("d", CultureInfo.CurrentUICulture));
        }

        /// <summary>
        /// The date is computed from the local DateTime.Now. From the trial path the type is Trial,
        /// so the result is seven days ahead. Types not listed return the current time unchanged.
        /// </summary>
        private DateTime GetSubscriptionRenewDate(SubscriptionOffer subscriptionOffer)
        {
            switch (subscriptionOffer.Type)
            {
                case OfferType.OneTimePayment:
                    return DateTime.Now.AddYears(1);
                case OfferType.ShortPeriod:
                    return DateTime.Now.AddMonths(1);
                case OfferType.LongPeriod:
                    return DateTime.Now.AddMonths(6);
                case OfferType.Trial:
                    return DateTime.Now.AddDays(7);
                default:
                    return DateTime.Now;
            }
        }
    }
}
