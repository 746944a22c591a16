/*
 * Checks the exact payment links each generator builds for a 29.50 EUR offer. The checks cover
 * product id, query parameter order, price with two decimals, session id, test mode, country,
 * discount and the environment's checkout address. It also checks the errors for unknown products
 * and BuildUri's replacing and escaping. A new SessionIds double per offer gives each link its own
 * session Guid.
 */
using System;
using Common.Tools;
using Monetization.Payments;
using Monetization.Payments.DefaultPaymentUriProviders;
using Toolbox.UriTools;
using Xunit;

namespace Monetization.Tests
{
    public class PaymentLinkTests
    {
        private static IPaymentInfo InfoFor(Products product)
        {
            // 29.5m is written with two decimals, as 29.50, in every link.
            return new PaymentInfo(new SessionIds(), new Offer(29.5m, product, PackType.DravotoVideoConverterMegaPack, OfferType.Unlimited, Currency.EUR));
        }

        [Fact]
        public void FacFastSpringLinkGenerator_BuildsOneStepLink()
        {
            IPaymentInfo info = InfoFor(Products.PackUnlimited);

            string link = new FacFastSpringLinkGenerator().GenerateLinkFor(info);

            // The same session Guid fills both referrer and session.
            Assert.Equal("https://sites.fastspring.com/dravoto/instant/dravotoaudioconverterinfinitepackunlimited" +
                         $"?referrer={info.PaymentSessionId}&currency=EUR&price=29.50&session={info.PaymentSessionId}", link);
        }

        [Fact]
        public void FacFastspringWithPaypalLinkGenerator_BuildsTwoStepTestStoreLink()
        {
            IPaymentInfo info = InfoFor(Products.Pack1Year);

            string link = new FacFastspringWithPaypalLinkGenerator().GenerateLinkFor(info);

            // This generator uses the product path, puts mode=test first and ends the id with ppt.
            Assert.Equal("https://sites.fastspring.com/dravoto/product/dravotoaudioconverterinfinitepack1yearppt" +
                         $"?mode=test&referrer={info.PaymentSessionId}&currency=EUR&price=29.50&session={info.PaymentSessionId}", link);
        }

        [Fact]
        public void FvcFastSpringLinkGenerator_UsesCanonicalIdAndDiscountsOnlyTrialWithExit()
        {
            var sender = new AnalyticsSender();
            // The default environment value gives the same checkout address that Production gives
            // in the Fvd test.
            var generator = new FvcFastSpringLinkGenerator("DE", sender, new DirectContextualCommerceUriProvider(new TestEnvironment()));
            IPaymentInfo info = InfoFor(Products._1WeekTrial);

            string link = generator.GenerateLinkFor(info);

            Assert.Equal($"https://checkout.example/?product=1weektrial&country=DE&price=29.50&discount=0.00&session={info.PaymentSessionId}", link);
            // Only MegaPackTrialWithExit gets a discount, 19.00; the similarly named
            // MegaPackTrialPeriodWithExit gets 0.00.
            Assert.Equal("19.00", Links.Param(generator.GenerateLinkFor(InfoFor(Products.MegaPackTrialWithExit)), "discount"));
            Assert.Equal("0.00", Links.Param(generator.GenerateLinkFor(InfoFor(Products.MegaPackTrialPeriodWithExit)), "discount"));
            // Each GenerateLinkFor call sends one started event with the canonical product id, in
            // call order.
            Assert.Equal(new[] { "1weektrial", "megapacktrialwithexit", "megapacktrialperiodwithexit" }, sender.StartedProductIds);
        }

        [Fact]
        public void FvdLinkGenerator_UsesItsOwnIdsAndTheEnvironmentsCheckout()
        {
            var environment = new TestEnvironment { Value = ApplicationEnvironment.Staging };
            var generator = new FvdFastSpringContextualCommerceLinkGenerator("US", new AnalyticsSender(), environment);

            // Staging switches the host. The environment is read per call, so changing Value
            // between calls changes the address.
            Assert.StartsWith("https://staging-checkout.example/?product=premiumpacksale&country=US&price=29.50&discount=0.00&",
                generator.GenerateLinkFor(InfoFor(Products.PremiumPackSaleFrameClose)));
            environment.Value = ApplicationEnvironment.Production;
            // In production this product's id is the hyphenated form.
            Assert.StartsWith("https://checkout.example/?product=fvd-premium-pack-subscription-6-months&",
                generator.GenerateLinkFor(InfoFor(Products.PremiumPackSubscription6Months)));
        }

        [Fact]
        public void ProductSwitches_RejectUndefinedAndUnlistedProducts()
        {
            ILinkGenerator[] generators =
            {
                new FacFastSpringLinkGenerator(),
                new FacFastspringWithPaypalLinkGenerator(),
                new FvdFastSpringContextualCommerceLinkGenerator("US", new AnalyticsSender(), new TestEnvironment())
            };

            foreach (ILinkGenerator generator in generators)
            {
                // Undefined throws InvalidOperationException, while a defined product the
                // generator does not list throws ArgumentOutOfRangeException.
                Assert.Throws<InvalidOperationException>(() => generator.GenerateLinkFor(InfoFor(Products.Undefined)));
                Assert.Throws<ArgumentOutOfRangeException>(() => generator.GenerateLinkFor(InfoFor(Products.MegaPackUnlimited)));
            }
            // The canonical id mapping rejects Undefined the same way.
            Assert.Throws<InvalidOperationException>(() => OfferNameToCanonicalProductIdMapping.GetCanonicalProductId(Products.Undefined));
        }

        [Fact]
        public void BuildUri_ReplacesAParameterAndEscapesValues()
        {
            Uri uri = BuildUri.FromString("https://shop.example/buy?a=1&b=2").AddOrReplaceParam("a", "x y&z").Please();

            // a=1 is dropped and the new a goes after b. The space becomes %20 and & becomes %26,
            // so the value cannot split into another parameter.
            Assert.Equal("https://shop.example/buy?b=2&a=x%20y%26z", uri.AbsoluteUri);
        }
    }
}
