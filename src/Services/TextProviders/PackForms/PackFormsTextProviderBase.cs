/*
 * Holds the texts shared by the pack purchase forms behind protected setters, so derived
 * constructors fill them and outside callers can only read them. Five offer description texts get
 * resource defaults from initializers. These run before a derived constructor body, so that body
 * can overwrite them. The other six properties start null until a derived class assigns them.
 */
namespace Monetization.Services.TextProviders.PackForms
{
    using Monetization.Resources;

    public abstract class PackFormsTextProviderBase : IPackFormsTextProvider,
                                                      IPaymentsButtonTextProvider
    {
        public string PayPalButtonText { get; protected set; }

        public string PayWithCardButtonText { get; protected set; }

        public string PurchaseHeader { get; protected set; }

        public string PurchaseBodyTopText { get; protected set; }

        public string PurchaseBodyDescriptionText { get; protected set; }

        public string PurchaseBodyAdditionalDescriptionText { get; protected set; }

        public string AdditionalDescriptionTextForSubscriptionOffer { get; protected set; }
            = Monetization.AdditionalDescriptionTextForSubscriptionOffer;

        public string AdditionalDescriptionTextForUnlimitedOffer { get; protected set; }
            = Monetization.AdditionalDescriptionTextForUnlimitedOffer;

        public string DescriptionTextForMonthSubscriptionOffer { get; protected set; }
            = Monetization.DescriptionTextForMonthSubscriptionOffer;

        public string DescriptionTextForWeekSubscriptionOffer { get; protected set; }
            = Monetization.DescriptionTextForWeekSubscriptionOffer;

        public string DescriptionTextForUnlimitedOffer { get; protected set; }
            = Monetization.DescriptionTextForUnlimitedOffer;
    }
}
