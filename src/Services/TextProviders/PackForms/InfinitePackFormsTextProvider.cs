/*
 * Fills the infinite pack purchase form from its own header and top-text resources. Like the
 * conversion premium form, it labels the card button with PayWithCardButtonText, and it inherits
 * the offer description defaults.
 */
namespace Monetization.Services.TextProviders.PackForms
{
    using Monetization.Resources;

    public class InfinitePackFormsTextProvider : PackFormsTextProviderBase
    {
        public InfinitePackFormsTextProvider()
        {
            PurchaseHeader = Monetization.FACInfinitePackPurchaseHeader;
            PurchaseBodyTopText = Monetization.FACInfinitePackPurchaseBodyTop;
            PurchaseBodyDescriptionText = Monetization.ChooseSubscriptionPlanTextFirstRow;
            PurchaseBodyAdditionalDescriptionText = Monetization.ChooseSubscriptionPlanTextSecondRow;
            PayPalButtonText = Monetization.PayPalButtonText;
            PayWithCardButtonText = Monetization.PayWithCardButtonText;
        }
    }
}
