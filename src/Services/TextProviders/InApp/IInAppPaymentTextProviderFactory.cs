/*
 * Builds an in-app text provider for an offer; Program makes a new one on each call.
 */
using Monetization.Payments;

namespace Monetization.Services.TextProviders.InApp
{
    public interface IInAppPaymentTextProviderFactory
    {
        IInAppPaymentTextProvider GetTextProvider(IOffer offer);
    }
}
