/*
 * Checks the discount offer factory and the in-app checkout against the test doubles. It covers
 * the visible and invisible discount models and the factory's null checks. It covers how the
 * in-app model's timer decides whether opening the checkout counts as interrupted. It also covers
 * how a detected payment completes the order and closes the window through the dispatcher. Each
 * test builds fresh doubles, so no state passes between tests.
 */
using System;
using Monetization.Model;
using Monetization.Payments;
using Monetization.Services;
using Monetization.Services.TextProviders.InApp;
using Monetization.Services.TextProviders.PackForms;
using Monetization.ViewModels;
using Xunit;
using Texts = Monetization.Resources.Monetization;

namespace Monetization.Tests
{
    public class CheckoutTests
    {
        /// <summary>
        /// One USD 19 unlimited mega pack offer; its pack, type and product feed the payment model
        /// and decide the checkout title.
        /// </summary>
        private readonly IOffer _offer = new Offer(19m, Products.MegaPackUnlimited, PackType.DravotoVideoConverterMegaPack, OfferType.Unlimited, Currency.USD);

        private InAppPaymentModel ModelFor(ManualTimer timer, Detector detector, Dispatcher dispatcher, Action close)
        {
            // A null detector is accepted, so tests that need no payment detection pass none; the
            // offer's pack, type and product come from the shared offer.
            return new InAppPaymentModel(dispatcher, timer, detector, null, null, "https://checkout.example/", _offer.Pack, _offer.Type, _offer.Product, Guid.NewGuid(), close);
        }

        private FastspringInAppShoppingCartViewModel CheckoutFor(InAppPaymentModel model)
        {
            // The offer description and source are null; this constructor only stores the
            // description and never reads the source.
            return new FastspringInAppShoppingCartViewModel(new MegaPackInAppPaymentTextProvider(_offer), model, null, null);
        }

        [Fact]
        public void DiscountOfferViewModelFactory_BuildsVisibleModelsAndItsStubInvisibleOnes()
        {
            var viewModel = (DiscountOfferViewModel)new DiscountOfferViewModelFactory(_offer, new DiscountTexts(), new PremiumPackFormsTextProvider()).CreateDiscountOfferViewModel();

            Assert.True(viewModel.IsVisible);
            Assert.Same(_offer, viewModel.Offer);
            Assert.Equal(Texts.PayPalButtonText, viewModel.PayPalButtonText);
            // The card button text is the forms provider's BuyButtonText, not a pay-with-card
            // text.
            Assert.Equal(Texts.BuyButtonText, viewModel.PayWithCardButtonText);
            // The factory from GetStub builds models that are never visible.
            Assert.False(DiscountOfferViewModelFactory.GetStub().CreateDiscountOfferViewModel().IsVisible);
        }

        [Fact]
        public void DiscountOfferViewModelFactory_RejectsMissingDependencies()
        {
            var buttonTexts = new PremiumPackFormsTextProvider();

            // Each argument is checked on its own and reported by its own parameter name.
            Assert.Equal("offer", Assert.Throws<ArgumentNullException>(() => new DiscountOfferViewModelFactory(null, new DiscountTexts(), buttonTexts)).ParamName);
            Assert.Equal("discountOfferTextProvider", Assert.Throws<ArgumentNullException>(() => new DiscountOfferViewModelFactory(_offer, null, buttonTexts)).ParamName);
            Assert.Equal("paymentsButtonTextProvider", Assert.Throws<ArgumentNullException>(() => new DiscountOfferViewModelFactory(_offer, new DiscountTexts(), null)).ParamName);
        }

        [Fact]
        public void InAppCheckout_IsInterruptedOnlyWhenTheTimerElapsesBeforeItLoads()
        {
            var timer = new ManualTimer();
            int interruptions = 0;
            InAppPaymentModel model = ModelFor(timer, null, new Dispatcher(), () => { });
            model.OpeningInAppInterrupted += (sender, args) => interruptions++;
            // Building the model starts its timer; an Elapse before any load raises
            // OpeningInAppInterrupted once.
            Assert.True(timer.IsRunning);
            timer.Elapse();
            Assert.Equal(1, interruptions);

            var loadedTimer = new ManualTimer();
            InAppPaymentModel loadedModel = ModelFor(loadedTimer, null, new Dispatcher(), () => { });
            loadedModel.OpeningInAppInterrupted += (sender, args) => interruptions++;
            FastspringInAppShoppingCartViewModel loaded = CheckoutFor(loadedModel);
            Assert.True(loaded.IsAnimationVisible);
            loaded.CheckoutLoaded();
            Assert.False(loaded.IsAnimationVisible);
            Assert.False(loadedTimer.IsRunning);
            // ManualTimer.Elapse fires even when stopped, so the count staying at one shows the
            // loaded model ignores the late tick.
            loadedTimer.Elapse();
            Assert.Equal(1, interruptions);
        }

        [Fact]
        public void InAppCheckout_DetectedPaymentCompletesTheOrderAndCloses()
        {
            var detector = new Detector();
            var dispatcher = new Dispatcher();
            bool isClosed = false;
            FastspringInAppShoppingCartViewModel checkout = CheckoutFor(ModelFor(new ManualTimer(), detector, dispatcher, () => isClosed = true));
            Assert.False(checkout.FastspringOrderCompleted);

            // The detector raises its event synchronously, so the order is complete and the window
            // closed when Detect returns.
            detector.Detect();

            Assert.True(checkout.FastspringOrderCompleted);
            Assert.True(isClosed);
            // The completion work went through the dispatcher exactly once.
            Assert.Equal(1, dispatcher.Invocations);
            // The title comes from MegaPackInAppPaymentTextProvider for the MegaPackUnlimited
            // offer.
            Assert.Equal(Texts.FVCMegaPackPurchaseHeader, checkout.Title);

            var closedTimer = new ManualTimer();
            InAppPaymentModel closedModel = ModelFor(closedTimer, detector, dispatcher, () => Assert.Fail("a closed checkout closed another"));
            // After Release the model must not react to the shared detector; calling its close
            // would fail the test through Assert.Fail.
            closedModel.Release();
            detector.Detect();
            Assert.False(closedModel.OrderCompleted);
            // Release also leaves the model's timer stopped.
            Assert.False(closedTimer.IsRunning);
        }
    }
}
