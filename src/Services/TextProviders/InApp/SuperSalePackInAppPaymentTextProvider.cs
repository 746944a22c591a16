/*
 * Provides one fixed resource string as the payment window title; the getter reads the resource
 * again on every access.
 */
namespace Monetization.Services.TextProviders.InApp
{
    using Monetization.Resources;

    public class SuperSalePackInAppPaymentTextProvider : IInAppPaymentTextProvider
    {
        public SuperSalePackInAppPaymentTextProvider()
        {
        }

        public string Title => Monetization.FVCInstallDravotoVideoConverterSuperSalePack;
    }
}
