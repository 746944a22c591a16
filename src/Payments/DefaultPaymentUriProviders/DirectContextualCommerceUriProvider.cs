using Common.Tools;

namespace Monetization.Payments.DefaultPaymentUriProviders
{
    /// <summary>
    /// The checkout address of the environment the application runs in, read on every call.
    /// </summary>
    public class DirectContextualCommerceUriProvider : IUriProvider
    {
        private readonly IEnvironmentProvider _environmentProvider;

        public DirectContextualCommerceUriProvider(IEnvironmentProvider environmentProvider)
        {
            _environmentProvider = environmentProvider;
        }

        public string GetUri()
        {
            return _environmentProvider.GetEnvironment() == ApplicationEnvironment.Staging ? "https://staging-checkout.example/" : "https://checkout.example/";
        }
    }
}
