/*
 * Supplies the base checkout address that payment links add their parameters to.
 */
namespace Monetization.Payments.DefaultPaymentUriProviders
{
    public interface IUriProvider
    {
        string GetUri();
    }
}
