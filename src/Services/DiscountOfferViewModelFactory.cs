/*
 * Factory for discount offer view models. The real factory passes its three injected dependencies
 * to each new DiscountOfferViewModel. The stub returned by GetStub needs no dependencies and
 * returns an always-invisible view model.
 */
using Monetization.Payments;
using Monetization.Services.TextProviders;
using Monetization.ViewModels;
using System;

namespace Monetization.Services
{
    public class DiscountOfferViewModelFactory : IDiscountOfferViewModelFactory
    {
        private readonly IOffer _offer;
        private readonly IDiscountOfferTextProvider _discountOfferTextProvider;
        private readonly IPaymentsButtonTextProvider _paymentsButtonTextProvider;
        
        public DiscountOfferViewModelFactory(
            IOffer offer,
            IDiscountOfferTextProvider discountOfferTextProvider,
            IPaymentsButtonTextProvider paymentsButtonTextProvider)
        {
            // All three dependencies are checked here, so a null one fails at construction rather
            // than later, when a view model is created.
            _offer = offer ?? throw new ArgumentNullException(nameof(offer));
            _discountOfferTextProvider = discountOfferTextProvider ?? throw new ArgumentNullException(nameof(discountOfferTextProvider));
            _paymentsButtonTextProvider = paymentsButtonTextProvider ?? throw new ArgumentNullException(nameof(paymentsButtonTextProvider));
        }

        public IDiscountOfferViewModel CreateDiscountOfferViewModel()
        {
            return new DiscountOfferViewModel(_offer, _discountOfferTextProvider, _paymentsButtonTextProvider);
        }

        public static IDiscountOfferViewModelFactory GetStub()
        {
            return new DiscountOfferViewModelStubFactory();
        }
    }

    /// <summary>
    /// Used where no discount offer should be shown; each call builds a new
    /// AlwaysInvisibleDiscountOfferViewModel.
    /// </summary>
    internal class DiscountOfferViewModelStubFactory : IDiscountOfferViewModelFactory
    {
        public IDiscountOfferViewModel CreateDiscountOfferViewModel()
        {
            return new AlwaysInvisibleDiscountOfferViewModel();
        }
    }
}
