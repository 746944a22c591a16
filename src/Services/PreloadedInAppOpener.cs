/*
 * Keeps one hidden, preloaded FastSpring checkout window per product so that it can be shown at
 * once when a purchase starts. The constructor preloads a window for each CheckoutStuff. OpenInApp
 * shows the stored window as a dialog, or opens the payment link in the browser when no window is
 * ready. A window leaves the product map when it closes or its loading is interrupted, and a new
 * preload with a fresh payment session usually replaces it.
 */
namespace Monetization.Services
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Timers;
    using System.Windows;
    using Analytics;
    using Analytics.Events.FVC;
    using Analytics.Events.FVC.SplitTests.FvcInApp;
    using Common.Interfaces;
    using Common.Services;
    using Common.Tools.Web;
    using InApp;
    using Model;
    using Monetization.Payments;
    using SplitTesting;
    using SplitTesting.Tests;
    using TextProviders.AdditionalItems;
    using TextProviders.Checkout;
    using TextProviders.InApp;
    using ViewModels;
    using Views;

    [ShouldBeRemovedWithExperiment(typeof(InstantShowCheckoutSplitTest))]
    public class PreloadedInAppOpener : IInAppOpener
    {
        /// <summary>
        /// Per-product state: IsOpening marks a window the user asked to see, IsInterrupted is set
        /// when its loading failed, and OrderCompleted holds the view model's completion flag.
        /// </summary>
        private class WindowMapItem
        {
            public Window Window { get; set; }

            public bool IsOpening { get; set; }

            public bool IsInterrupted { get; set; }

            public bool OrderCompleted { get; set; }
        }

        /// <summary>
        /// Interval in milliseconds for the System.Timers.Timer given to each InAppPaymentModel, so
        /// 25 seconds.
        /// </summary>
        private const double InAppLoadingTimeout = 25000;

        private readonly IThreadDispatcher _dispatcher;

        /// <summary>
        /// Holds one entry per product. Dictionary.Add in PreloadInApp throws if the product
        /// already has an entry, so the old entry is always removed before a new preload.
        /// </summary>
        private readonly Dictionary<Products, WindowMapItem> _productToWindowMap = new Dictionary<Products, WindowMapItem>();

        private readonly IInAppPaymentTextProviderFactory _inAppPaymentTextProviderFactory;

        private readonly ICheckoutTextProviderFactory _checkoutTextProviderFactory;
        private readonly IAdditionalItemTextProviderFactory _additionalItemTextProviderFactory;

        private readonly IUrlOpener _urlOpener;

        private readonly IPaymentSessionIdProvider _paymentSessionIdProvider;

        private readonly IEnumerable<CheckoutStuff> _checkoutStuffs;
        private readonly IAnalytics _analytics;
        private readonly ILinkGenerator _fvcFastSpringLinkGenerator;
        /// <summary>
        /// Checked when a window closes, so no replacement window is preloaded while the
        /// application shuts down.
        /// </summary>
        private readonly Func<bool> _getShutdownExecuting;

        public PreloadedInAppOpener(IThreadDispatcher dispatcher, IInAppPaymentTextProviderFactory inAppPaymentTextProviderFactory, ICheckoutTextProviderFactory checkoutTextProviderFactory, IAdditionalItemTextProviderFactory additionalItemTextProviderFactory, IAnalytics analytics, 
            ILinkGenerator fvcFastSpringLinkGenerator,
            Func<bool> getShutdownExecuting,
            IUrlOpener urlOpener,
            IPaymentSessionIdProvider paymentSessionIdProvider,
            IEnumerable<CheckoutStuff> checkoutStuffs)
        {
            _dispatcher = dispatcher;
            _inAppPaymentTextProviderFactory = inAppPaymentTextProviderFactory;
            _checkoutTextProviderFactory = checkoutTextProviderFactory;
            _additionalItemTextProviderFactory = additionalItemTextProviderFactory;
            _analytics = analytics;
            _fvcFastSpringLinkGenerator = fvcFastSpringLinkGenerator;
            _getShutdownExecuting = getShutdownExecuting;
            _urlOpener = urlOpener;
            _paymentSessionIdProvider = paymentSessionIdProvider;
            _checkoutStuffs = checkoutStuffs;

            // Each offer's product must appear in exactly one CheckoutStuff, because preloading
            // looks up the detector with Single.
            foreach (var checkoutStuff in _checkoutStuffs)
            {
                PreloadInApp(checkoutStuff.Offer, true);
            }
        }

        public void OpenInApp(string paymentLink, IPaymentInfo paymentInfo, string paymentSystemTwoLetters)
        {
            throw new NotImplementedException();
        }
        
        public void OpenInApp(string paymentLink, IPaymentInfo paymentInfo, out bool isCompleted)
        {
            isCompleted = false;

            if (_productToWindowMap.TryGetValue(paymentInfo.Offer.Product, out var map))
            {
                // IsOpening tells the interruption handler to open the link in the browser if
                // loading fails while this dialog is shown.
                map.IsOpening = true;
                var inAppSuccessfulPaymentDetector = GetInAppSuccessfulPaymentDetector(paymentInfo.Offer);

                bool isSuccessfulPaymentDetected = false;
                Action onSuccessfulPaymentDetected = () =>
                {
                    isSuccessfulPaymentDetected = true;
                };

                if (inAppSuccessfulPaymentDetector != null)
                {
                    // The detector signal counts as completion even when the view model reports no
                    // finished order. The handler is removed once the dialog has closed.
                    inAppSuccessfulPaymentDetector.SuccessfulPaymentDetectedEvent += onSuccessfulPaymentDetected;
                }

                var viewModel = (FastspringInAppShoppingCartViewModel) map.Window.DataContext;
                // Opening while the loading animation is still visible is reported as a separate
                // analytics event; otherwise the normal show-checkout event is sent.
                if (viewModel.IsAnimationVisible)
                {
                    _analytics.HandleEvent(
                        new OpenCheckoutDuringLoadingEvent(
                            paymentInfo.Offer.Product.ToUserBehaviorAnalyticsString(paymentInfo.Offer.Pack),
                            paymentInfo.Offer.Type.ToUserBehaviorAnalyticsString(),
                            paymentInfo.Source?.ToAnalyticsString(),
                            "FS")
                    );
                }
                else
                {
                    SendShowCheckoutAnalyticEvent(paymentInfo);
                }
                
                DialogShowHelper.ShowWindowAsDialog(map.Window);

                if (inAppSuccessfulPaymentDetector != null)
                    inAppSuccessfulPaymentDetector.SuccessfulPaymentDetectedEvent -= onSuccessfulPaymentDetected;

                // The outcome is read after the dialog call returns. An interrupted load counts as
                // completed, because the interruption handler has already opened the browser when
                // retry was allowed.
                if (viewModel != null)
                {
                    isCompleted = viewModel.FastspringOrderCompleted || map.IsInterrupted || isSuccessfulPaymentDetected;
                    map.OrderCompleted = viewModel.FastspringOrderCompleted;
                }
            }
            else
            {
                _analytics.HandleEvent(
                    new OpenCheckoutInBrowserEvent(
                        paymentInfo.Offer.Product.ToUserBehaviorAnalyticsString(paymentInfo.Offer.Pack),
                        paymentInfo.Offer.Type.ToUserBehaviorAnalyticsString(),
                        "FS",
                        paymentInfo.Source?.ToAnalyticsString())
                );
                _urlOpener.OpenUrl(new Uri(paymentLink));
                PreloadInApp(paymentInfo.Offer, true);
                isCompleted = true;
            }
        }

        /// <summary>
        /// The entry must be removed before Window.Close. Close raises the Closed handler, which
        /// calls CloseInApp again, and that nested call then finds no entry and returns at once.
        /// </summary>
        private void CloseInApp(IOffer offer)
        {
            if (!_productToWindowMap.TryGetValue(offer.Product, out var map))
                return;

            map.OrderCompleted = ((FastspringInAppShoppingCartViewModel) map.Window.DataContext).FastspringOrderCompleted;
            _productToWindowMap.Remove(offer.Product);
            map.Window.Close();

            // A replacement is preloaded only when the application is not shutting down and the
            // order was not completed, so a finished purchase leaves the product without a window.
            if (_getShutdownExecuting() || map.OrderCompleted)
                return;

            PreloadInApp(offer, true);
        }

        /// <summary>
        /// Builds a fresh session, link and view models for the offer, then creates the hidden
        /// window on the dispatcher and registers it in the map. The retry flag decides whether an
        /// interruption during opening falls back to the browser and preloads again.
        /// </summary>
        private void PreloadInApp(IOffer offer, bool isNeedToRetryAfterFailedCheckoutLoading)
        {
            // Refreshed before the provider is handed to PaymentInfo and the link is generated
            // from it.
            _paymentSessionIdProvider.Refresh(offer.Product);
            var paymentInfo = new PaymentInfo(_paymentSessionIdProvider, offer);

            string paymentLink = _fvcFastSpringLinkGenerator.GenerateLinkFor(paymentInfo);

            var inAppPaymentTextProvider = _inAppPaymentTextProviderFactory.GetTextProvider(paymentInfo.Offer);
            ShoppingCartOfferDescriptionViewModel shoppingCartOfferDescriptionViewModel =
                new ShoppingCartOfferDescriptionViewModel(paymentInfo, _checkoutTextProviderFactory.GetTextProvider(paymentInfo.Offer), _additionalItemTextProviderFactory);
            var inAppPaymentModel = new InAppPaymentModel(
                _dispatcher,
                new TimerWrapper(new Timer { Interval = InAppLoadingTimeout }),
                GetInAppSuccessfulPaymentDetector(offer),
                _analytics,
                new DateTimeProvider(),
                paymentLink,
                paymentInfo.Offer.Pack,
                paymentInfo.Offer.Type,
                paymentInfo.Offer.Product,
                paymentInfo.PaymentSessionId,
                () => CloseInApp(paymentInfo.Offer));
            inAppPaymentModel.OpeningInAppInterrupted += InAppPaymentModelOnOpeningInAppInterrupted;
            // The window is created on the dispatcher thread at Send priority, because a WPF
            // window belongs to the thread that builds it.
            _dispatcher.Invoke(ThreadDispatcherPriority.Send, () =>
            {
                var viewModel = new FastspringInAppShoppingCartViewModel(inAppPaymentTextProvider, inAppPaymentModel, shoppingCartOfferDescriptionViewModel, paymentInfo.Source?.ToAnalyticsString());
                Window preloadedWindow = new FastspringInAppShoppingCart {DataContext = viewModel};
                // Releases the model on every close. The CloseInApp call here does nothing when
                // the entry was already removed before closing.
                preloadedWindow.Closed += (sender, args) =>
                {
                    inAppPaymentModel.Release();
                    CloseInApp(paymentInfo.Offer);
                };
                _productToWindowMap.Add(paymentInfo.Offer.Product, new WindowMapItem {Window = preloadedWindow});
            });

            // Runs at most once per model, because it unsubscribes itself first. Suppose a first
            // window is interrupted while it is shown. The user is sent to the browser and a
            // window with retry turned off is preloaded. If that window is also interrupted while
            // shown, it is only closed and removed, and the next OpenInApp takes the browser path.
            void InAppPaymentModelOnOpeningInAppInterrupted(object sender, EventArgs e)
            {
                inAppPaymentModel.OpeningInAppInterrupted -= InAppPaymentModelOnOpeningInAppInterrupted;

                if (_productToWindowMap.TryGetValue(offer.Product, out WindowMapItem map))
                {
                    _dispatcher.Invoke(ThreadDispatcherPriority.Send, () =>
                    {
                        map.IsInterrupted = true;
                        // Removing the entry before Close keeps the Closed handler's CloseInApp
                        // from preloading this product again, so only the retry branch below can
                        // do that.
                        _productToWindowMap.Remove(offer.Product);
                        map.Window.Close();

                        if (map.IsOpening && isNeedToRetryAfterFailedCheckoutLoading)
                        {
                            _urlOpener.OpenUrl(new Uri(paymentLink));
                            PreloadInApp(offer, false);
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Single throws when no CheckoutStuff, or more than one, matches the product; the detector
        /// itself may be null, which OpenInApp checks.
        /// </summary>
        private IInAppSuccessfulPaymentDetector GetInAppSuccessfulPaymentDetector(IOffer offer)
        {
            var checkoutStuff = _checkoutStuffs.Single(stuff => stuff.Offer.Product == offer.Product);
            return checkoutStuff.InAppSuccessfulPaymentDetector;
        }

        /// <summary>
        /// Sent when a window that has finished loading is shown; the session id comes from the
        /// caller's payment info.
        /// </summary>
        private void SendShowCheckoutAnalyticEvent(IPaymentInfo paymentInfo)
        {
            _analytics.HandleEvent(new ShowCheckoutEvent(
                paymentInfo.Offer.Product.ToUserBehaviorAnalyticsString(paymentInfo.Offer.Pack),
                paymentInfo.Offer.Type.ToUserBehaviorAnalyticsString(),
                paymentInfo.Source?.ToAnalyticsString(),
                paymentInfo.PaymentSessionId,
                "FS")
            );
        }
    }
}
