/*
 * Creates the three premium-pack offers shown for the video-downloader pack. The offers are a
 * one-month subscription, a six-month subscription and an unlimited one-time offer, each priced by
 * the given ISubscriptionPricesProvider. All three share the currency captured once at
 * construction.
 */
using System.Collections.Generic;
using Monetization.Payments.PriceProvidersInterfaces;

namespace Monetization.Payments
{
    public class FvdPackOffersFactory : IFvdPackOffersFactory
    {
        private readonly Currency _currency;

        public FvdPackOffersFactory(IOfferCurrencyProvider offerCurrencyProvider)
        {
            // The currency is read only once, so every offer from this factory instance uses the
            // same currency even if the provider's answer later changes.
            _currency = offerCurrencyProvider.GetCurrency();
        }

        public IEnumerable<IOffer> GetPremiumPackOffers(ISubscriptionPricesProvider subscriptionPricesProvider)
        {
            var shortOffer = new SubscriptionOffer(subscriptionPricesProvider.GetShortPeriodPrice(), Products.PremiumPackSubscription1Month, PackType.DravotoVideoDownloaderPremiumPack, OfferType.ShortPeriod, _currency);
            var longOffer = new SubscriptionOffer(subscriptionPricesProvider.GetLongPeriodPrice(), Products.PremiumPackSubscription6Months, PackType.DravotoVideoDownloaderPremiumPack, OfferType.LongPeriod, _currency);
            var unlimitedOffer = new Offer(subscriptionPricesProvider.GetUnlimitedPeriodPrice(), Products.PremiumPackUnlimited, PackType.DravotoVideoDownloaderPremiumPack, OfferType.Unlimited, _currency);
            // The offers are returned in the fixed order short, long, unlimited.
            return new IOffer[] { shortOffer, longOffer, unlimitedOffer };
        }
    }
}
