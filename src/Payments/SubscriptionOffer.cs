namespace Monetization.Payments
{
    /// <summary>
    /// RenewalPrice is what the subscription charges after its first period.
    /// </summary>
    public class SubscriptionOffer : Offer
    {
        public SubscriptionOffer(decimal price, Products product, PackType pack, OfferType type, Currency currency, decimal? crossedOutPrice = null, decimal discountAmount = 0, decimal renewalPrice = 0)
            : base(price, product, pack, type, currency, crossedOutPrice, discountAmount)
        {
            RenewalPrice = renewalPrice;
        }

        public decimal RenewalPrice { get; }
    }
}
