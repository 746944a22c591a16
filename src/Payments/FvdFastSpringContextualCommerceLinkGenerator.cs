/*
 * Produces contextual-commerce payment links for video-downloader offers. Each call creates a
 * DirectContextualCommerceUriProvider from the stored environment provider. It then passes the
 * offer price, a product id from a local mapping, the country and a zero discount to
 * DirectContextualCommercePayment. Finally it sets the session Guid and returns the generated
 * link.
 */
using System;
using Common.Tools;
using Monetization.Payments.DefaultPaymentUriProviders;

namespace Monetization.Payments
{
    public class FvdFastSpringContextualCommerceLinkGenerator : ILinkGenerator
    {
        private readonly string _country;
        private readonly IWebPaymentAnalyticsSender _webPaymentAnalyticsSender;
        private readonly IEnvironmentProvider _environmentProvider;

        public FvdFastSpringContextualCommerceLinkGenerator(string country, IWebPaymentAnalyticsSender webPaymentAnalyticsSender, IEnvironmentProvider environmentProvider)
        {
            _country = country;
            _webPaymentAnalyticsSender = webPaymentAnalyticsSender;
            _environmentProvider = environmentProvider;
        }

        public string GenerateLinkFor(IPaymentInfo paymentInfo)
        {
            // The URI provider is built per call from the environment provider rather than
            // injected, so each link uses whatever environment the provider reports at that
            // moment.
            var uriProvider = new DirectContextualCommerceUriProvider(_environmentProvider);
            // The discount argument is always 0 here, unlike the generators that discount
            // MegaPackTrialWithExit.
            var payment = new DirectContextualCommercePayment(_webPaymentAnalyticsSender, paymentInfo.Offer.TotalPrice, uriProvider, GetProductId(paymentInfo.Offer.Product), _country, 0);

            payment.SetPaymentSessionGuid(paymentInfo.PaymentSessionId);

            return payment.GenerateLink();
        }

        /// <summary>
        /// Three sale products (ExitOffer, FrameClose, MergeBranding) share the single id
        /// "premiumpacksale". Every other listed product has its own id. Undefined throws
        /// InvalidOperationException and any unlisted product throws ArgumentOutOfRangeException,
        /// so a new product value needs a case here before a link can be generated for it.
        /// </summary>
        private static string GetProductId(Products product)
        {
            switch (product)
            {
                case Products.PremiumPackSaleExitOffer:
                case Products.PremiumPackSaleFrameClose:
                case Products.PremiumPackSaleMergeBranding:
                    return "premiumpacksale";
                case Products.PremiumPackUnlimited:
                    return "dravotovideodownloaderpremiumpackunlimited";
                case Products.PremiumPack1Year:
                    return "dravotovideodownloaderpremiumpack1year";
                case Products.PremiumConversionUnlimited:
                    return "premiumconversionunlimited";
                case Products.PremiumConversion1Year:
                    return "premiumconversion1year";
                case Products.FVDPackUnlimited:
                    return "fvdpremiumpackunlimited";
                case Products.FVDPack1Year:
                    return "fvdpremiumpack1year";
                case Products.FVDPack:
                    return "fvdpremiumpack";
                case Products.PremiumConversion1Month:
                    return "dravotovideodownloaderremovebranding1month";
                case Products.PremiumPack1Month:
                    return "dravotovideodownloaderpremiumpack1month";
                case Products.PremiumPackSubscription1Month:
                    return "fvd-premium-pack-subscription-1-month";
                case Products.PremiumPackSubscription6Months:
                    return "fvd-premium-pack-subscription-6-months";
                case Products.Undefined:
                    throw new InvalidOperationException("Unknown product");
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
