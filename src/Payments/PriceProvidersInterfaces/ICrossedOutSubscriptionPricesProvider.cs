/*
 * Crossed-out prices for the unlimited, short and long periods, alongside
 * ISubscriptionPricesProvider's prices.
 */
namespace Monetization.Payments.PriceProvidersInterfaces
{
    public interface ICrossedOutSubscriptionPricesProvider
    {
        decimal GetCrossedOutUnlimitedPeriodPrice();

        decimal GetCrossedOutShortPeriodPrice();

        decimal GetCrossedOutLongPeriodPrice();
    }
}
