using System;
using Analytics;
using Common.Interfaces;
using Monetization.Payments;
using Monetization.Services.InApp;

namespace Monetization.Model
{
    /// <summary>
    /// Watches one preloaded checkout: the loading timer starts at once, and if it elapses before
    /// CheckoutLoaded, OpeningInAppInterrupted is raised. A successful payment marks the order
    /// completed and closes the checkout through the dispatcher.
    /// </summary>
    public class InAppPaymentModel
    {
        private readonly ITimer _loadingTimer;
        private readonly IInAppSuccessfulPaymentDetector _inAppSuccessfulPaymentDetector;
        private readonly Action _onSuccessfulPaymentDetected;
        private bool _isCheckoutLoaded;

        public InAppPaymentModel(IThreadDispatcher dispatcher, ITimer loadingTimer, IInAppSuccessfulPaymentDetector inAppSuccessfulPaymentDetector,
            IAnalytics analytics, IDateTimeProvider dateTimeProvider, string paymentLink, PackType pack, OfferType offerType, Products product,
            Guid paymentSessionId, Action close)
        {
            _loadingTimer = loadingTimer;
            PaymentLink = paymentLink;

            _inAppSuccessfulPaymentDetector = inAppSuccessfulPaymentDetector;
            _onSuccessfulPaymentDetected = () =>
            {
                OrderCompleted = true;
                dispatcher.Invoke(ThreadDispatcherPriority.Send, close);
            };

            if (inAppSuccessfulPaymentDetector != null)
                inAppSuccessfulPaymentDetector.SuccessfulPaymentDetectedEvent += _onSuccessfulPaymentDetected;

            _loadingTimer.Elapsed += LoadingTimerOnElapsed;
            _loadingTimer.Start();
        }

        public event EventHandler OpeningInAppInterrupted;

        public string PaymentLink { get; }

        public bool OrderCompleted { get; private set; }

        public void CheckoutLoaded()
        {
            _isCheckoutLoaded = true;
            _loadingTimer.Stop();
        }

        /// <summary>
        /// Called when the checkout's window has closed: the detector and the loading timer must no
        /// longer complete, close or interrupt the product's next checkout.
        /// </summary>
        public void Release()
        {
            _loadingTimer.Stop();
            if (_inAppSuccessfulPaymentDetector != null)
                _inAppSuccessfulPaymentDetector.SuccessfulPaymentDetectedEvent -= _onSuccessfulPaymentDetected;
        }

        private void LoadingTimerOnElapsed(object sender, EventArgs e)
        {
            _loadingTimer.Stop();
            if (!_isCheckoutLoaded)
                OpeningInAppInterrupted?.Invoke(this, EventArgs.Empty);
        }
    }
}
