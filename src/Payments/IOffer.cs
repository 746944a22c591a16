/*
 * What a link needs from an offer: product, pack, type, final price and currency.
 */
namespace Monetization.Payments
{
    public interface IOffer
    {
        Products Product { get; }

        PackType Pack { get; }

        OfferType Type { get; }

        decimal TotalPrice { get; }

        Currency Currency { get; }
    }
}
