using System;
using Monetization.Payments;
using Xunit;

namespace Monetization.Tests
{
    public class LinkGeneratorTests
    {
        [Fact]
        public void FacFastSpringLinkGenerator_BuildsOneStepLink()
        {
            var sessionId = Guid.NewGuid();
            var offer = new Offer(29.5m, Products.PackUnlimited, PackType.DravotoVideoConverterMegaPack, OfferType.Unlimited, Currency.EUR);
            var paymentInfo = new PaymentInfo(new FixedSessionIdProvider(sessionId), offer);

            var link = new Uri(new FacFastSpringLinkGenerator().GenerateLinkFor(paymentInfo));

            Assert.Equal("https://sites.fastspring.com/dravoto/instant/dravotoaudioconverterinfinitepackunlimited", link.GetLeftPart(UriPartial.Path));
            Assert.Equal($"?referrer={sessionId}&currency=EUR&price=29.50&session={sessionId}", link.Query);
        }

        private class FixedSessionIdProvider : IPaymentSessionIdProvider
        {
            private readonly Guid _sessionId;

            public FixedSessionIdProvider(Guid sessionId)
            {
                _sessionId = sessionId;
            }

            public void Refresh(Products product)
            {
            }

            public Guid GetPaymentSessionId(Products product) => _sessionId;
        }
    }
}
