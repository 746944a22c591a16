/*
 * Drives the payment library end to end from the console. It builds the pack offers, turns each
 * one into a checkout link and prints it, then waits for a licence key and prints either the key
 * or the refused requests. Program itself answers every provider interface the library asks for,
 * with fixed prices, USD, the staging environment and one session id shared by all products. So
 * each library object is handed the same program instance.
 */
using System;
using System.Linq;
using Common;
using Common.Tools;
using Monetization.Payments;
using Monetization.Payments.DefaultPaymentUriProviders;
using Monetization.Payments.PriceProvidersInterfaces;
using Monetization.Services;
using Monetization.Services.TextProviders.InApp;
using Monetization.Services.TextProviders.ShoppingCart;
using Stubs;

namespace Example
{
    /// <summary>
    /// Calls the library as the desktop program does: this class plays the program's part and
    /// hands itself in wherever the library asks for one of the program's services.
    /// </summary>
    public class Program : IOfferCurrencyProvider, ISubscriptionPricesProvider, ICrossedOutSubscriptionPricesProvider, IEnvironmentProvider,
        IInAppPaymentTextProviderFactory, IPaymentSessionIdProvider, IWebPaymentAnalyticsSender
    {
        /// <summary>
        /// One id serves all products, because GetPaymentSessionId ignores the product. Refresh
        /// replaces the id, so a PaymentInfo made after Refresh carries the new id while earlier
        /// ones keep the old one.
        /// </summary>
        private Guid _paymentSessionId = Guid.NewGuid();

        public static void Main()
        {
            var program = new Program();
            var settings = new ApplicationSettings { Culture = "en-US", TargetedVersion = "1.0.0", CurrentApplication = DravotoApplication.DravotoVideoConverter };
            var additionalDataProvider = new ShoppingCartAdditionalDataProvider(null, settings, new ShoppingCartTextProviderFactory(), program);
            // GetEnvironment returns Staging, so the URI provider gives the staging checkout
            // address for every link built here.
            var shoppingCartLinkGenerator = new ShoppingCartLinkGenerator("US", program, new DirectContextualCommerceUriProvider(program), additionalDataProvider);

            foreach (IOffer offer in new PackOffersFactory(program).GetMegaPackEverywhereOffers(program))
            {
                // Each PaymentInfo reads the session id when it is made. Nothing in Main calls
                // Refresh, so every printed link carries the same id.
                Console.WriteLine($"{offer.Product}: {shoppingCartLinkGenerator.GenerateLinkFor(new PaymentInfo(program, offer))}");
            }

            // First() throws if the factory returns no premium pack offers.
            IOffer premiumPackOffer = new FvdPackOffersFactory(program).GetPremiumPackOffers(program).First();
            var premiumPackLinkGenerator = new FvdFastSpringContextualCommerceLinkGenerator("US", program, program);
            Console.WriteLine($"{premiumPackOffer.Product}: {premiumPackLinkGenerator.GenerateLinkFor(new PaymentInfo(program, premiumPackOffer))}");

            var licenseServer = new RefusingLicenseServerHandler();
            // Result blocks Main until the wait, at most about one second, has ended.
            string key = new LicenseKeyReceiver(program, new RefusingLicenseServerClientFactory(licenseServer))
                .WaitForLicenseKey("example-order", TimeSpan.FromSeconds(1)).Result;
            // A null key prints the refused count and the first refused address, and reading index
            // 0 needs at least one refused request in the list.
            Console.WriteLine(key ?? $"No licence key came: the licence server stand-in refused {licenseServer.RefusedRequestUris.Count} request(s) to {licenseServer.RefusedRequestUris[0]}");
        }

        public Currency GetCurrency() => Currency.USD;

        /// <summary>
        /// Fixed prices, read as amounts in the currency GetCurrency returns, USD.
        /// </summary>
        public decimal GetShortPeriodPrice() => 9.95m;
        public decimal GetLongPeriodPrice() => 19.95m;
        public decimal GetUnlimitedPeriodPrice() => 49.95m;
        public decimal GetInitialShortPeriodPrice() => 0.99m;
        public decimal GetInitialLongPeriodPrice() => 14.95m;
        /// <summary>
        /// Each crossed-out price is above its matching period price, e.g. 99.95 against 49.95 for
        /// the unlimited period.
        /// </summary>
        public decimal GetCrossedOutUnlimitedPeriodPrice() => 99.95m;
        public decimal GetCrossedOutShortPeriodPrice() => 19.95m;
        public decimal GetCrossedOutLongPeriodPrice() => 39.95m;

        public ApplicationEnvironment GetEnvironment() => ApplicationEnvironment.Staging;

        public IInAppPaymentTextProvider GetTextProvider(IOffer offer) => new MegaPackInAppPaymentTextProvider(offer);

        /// <summary>
        /// Any product refreshes the one shared id, so the argument has no effect.
        /// </summary>
        public void Refresh(Products product)
        {
            _paymentSessionId = Guid.NewGuid();
        }

        public Guid GetPaymentSessionId(Products product) => _paymentSessionId;

        /// <summary>
        /// Writes the event to the console with the session id the link was built with.
        /// </summary>
        public void SendPaymentStarted(Guid paymentSessionGuid, string productId)
        {
            Console.WriteLine($"Payment started: {productId}, session {paymentSessionGuid}");
        }
    }
}
