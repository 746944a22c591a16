/*
 * Holds the fixed data of one offer, set once in the constructor and read-only after that.
 * CrossedOutPrice is optional and the discount defaults to zero, so an offer made with only the
 * required arguments has a TotalPrice equal to its price.
 */
namespace Monetization.Payments
{
    /// <summary>
    /// TotalPrice is the price less the discount amount.
    /// </summary>
    public class Offer : IOffer
    {
        public Offer(decimal price, Products product, PackType pack, OfferType type, Currency currency, decimal? crossedOutPrice = null, decimal discountAmount = 0)
        {
            Product = product;
            Pack = pack;
            Type = type;
            Currency = currency;
            CrossedOutPrice = crossedOutPrice;
            DiscountAmount = discountAmount;
            // Price 19.95 with discount 5 gives 14.95, and the undiscounted price is not kept. No
            // check is made here, so a discount of 25 on 19.95 gives -5.05.
            TotalPrice = price - discountAmount;
        }

        public Products Product { get; }

        public PackType Pack { get; }

        public OfferType Type { get; }

        public decimal TotalPrice { get; }

        public Currency Currency { get; }

        public decimal? CrossedOutPrice { get; }

        public decimal DiscountAmount { get; }
    }
}
