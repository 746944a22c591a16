/*
 * Fills the trial purchase form texts and replaces three of the base offer description defaults
 * with pack subtitles. The two additional description texts keep their base values.
 */
namespace Monetization.Services.TextProviders.PackForms
{
    using Monetization.Resources;

    public class MegaPackEverywhereTrialFormsTextProvider : PackFormsTextProviderBase
    {
        public MegaPackEverywhereTrialFormsTextProvider()
        {
            PurchaseHeader = Monetization.MegaPackBuyTitle;
            PurchaseBodyTopText = Monetization.FVCUpgradeToKingLevel;
            
            // The lifetime purchase header is reused as the description row.
            // PurchaseBodyAdditionalDescriptionText is never assigned here, so it stays null.
            PurchaseBodyDescriptionText = Monetization.MegaPackLifetimePurchaseHeader;

            DescriptionTextForMonthSubscriptionOffer = Monetization.MegaPackOfferSubtitleSubscription;
            DescriptionTextForUnlimitedOffer = Monetization.MegaPackOfferSubtitleLifetime;
            DescriptionTextForWeekSubscriptionOffer = Monetization.MegaPackOfferSubtitleTrial;

            PayPalButtonText = Monetization.PayPalButtonText;
            PayWithCardButtonText = Monetization.BuyButtonText;
        }
    }
}
