/*
 * Backs the in-app checkout window. Its title comes from the text provider once, while the payment
 * link and order state are read from the InAppPaymentModel on every get. The view calls
 * CheckoutLoaded when its browser finishes loading. That tells the model and hides the loading
 * animation, raising PropertyChanged so bindings update.
 */
using System.ComponentModel;
using Monetization.Model;
using Monetization.Services.TextProviders.InApp;

namespace Monetization.ViewModels
{
    /// <summary>
    /// The loading animation shows until the view reports that the checkout page has loaded.
    /// </summary>
    public class FastspringInAppShoppingCartViewModel : INotifyPropertyChanged
    {
        private readonly InAppPaymentModel _inAppPaymentModel;
        /// <summary>
        /// Starts true so the animation shows from construction; only CheckoutLoaded sets it false.
        /// </summary>
        private bool _isAnimationVisible = true;

        public FastspringInAppShoppingCartViewModel(IInAppPaymentTextProvider inAppPaymentTextProvider, InAppPaymentModel inAppPaymentModel,
            ShoppingCartOfferDescriptionViewModel offerDescription, string source)
        {
            _inAppPaymentModel = inAppPaymentModel;
            Title = inAppPaymentTextProvider.Title;
            OfferDescription = offerDescription;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string Title { get; }

        public ShoppingCartOfferDescriptionViewModel OfferDescription { get; }

        public string PaymentLink => _inAppPaymentModel.PaymentLink;

        public bool FastspringOrderCompleted => _inAppPaymentModel.OrderCompleted;

        public bool IsAnimationVisible
        {
            get => _isAnimationVisible;
            private set
            {
                _isAnimationVisible = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsAnimationVisible)));
            }
        }

        public void CheckoutLoaded()
        {
            // CheckoutTests shows this stops the model's timeout timer, so a later tick raises no
            // interruption.
            _inAppPaymentModel.CheckoutLoaded();
            IsAnimationVisible = false;
        }
    }
}
