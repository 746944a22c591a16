/*
 * Which pack an offer belongs to; it prefixes the product in analytics strings.
 */
namespace Monetization.Payments
{
    public enum PackType
    {
        DravotoVideoConverterMegaPack,
        DravotoVideoDownloaderPremiumPack
    }
}
