/*
 * Gathers every text of the exit offer form into read-only properties that the constructor fills
 * once. These are the headers, three subheader parts, a five-item feature list, a footer header
 * and two payment button labels. The only input is the currency, whose sign goes into the second
 * subheader part.
 */
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using Monetization.Payments;

namespace Monetization.Services.TextProviders.KingLevel
{
    using Monetization.Resources;

    public class ExitOfferTextProvider : IExitOfferTextProvider
    {
        public ExitOfferTextProvider(Currency currency)
        {
            // Copies the UI culture of the application's dispatcher thread onto the calling thread
            // before any string is read. The change stays on that thread after construction, and
            // with no current Application the thread keeps its own culture.
            if(Application.Current != null)
                Thread.CurrentThread.CurrentUICulture = Application.Current.Dispatcher.Thread.CurrentUICulture;

            PurchaseHeader = Monetization.FVCMegaPackPurchaseHeader;
            OfferHeader = Monetization.ExitOfferHeader;

            OfferSubheaderPart1 = Monetization.ExitOfferSubheaderPart1;
            // The sign returned for the currency fills the first placeholder of the format
            // resource.
            OfferSubheaderPart2 = string.Format(Monetization.ExitOfferSubheaderPart2, currency.ToCurrencySign());
            OfferSubheaderPart3 = Monetization.ExitOfferSubheaderPart3;

            OfferFeatures = new List<string>
            {
                Monetization.ExitOfferSubheaderFeature1,
                Monetization.ExitOfferSubheaderFeature2,
                Monetization.ExitOfferSubheaderFeature3,
                Monetization.ExitOfferSubheaderFeature4,
                Monetization.ExitOfferSubheaderFeature5
            };

            OfferFooterHeader = Monetization.ExitOfferFooterHeader;

            PayPalButtonText = Monetization.PayPalButtonText;
            PayWithCardButtonText = Monetization.BuyButtonText;
        }

        public string PurchaseHeader { get; }
        public string OfferHeader { get; }
        public string OfferSubheaderPart1 { get; }
        public string OfferSubheaderPart2 { get; }
        public string OfferSubheaderPart3 { get; }
        public List<string> OfferFeatures { get; }
        public string OfferFooterHeader { get; }
        public string PayPalButtonText { get; }
        public string PayWithCardButtonText { get; }
    }
}
