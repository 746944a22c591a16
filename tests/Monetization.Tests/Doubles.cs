/*
 * Hand-written doubles for the program's interfaces that the library calls. They give fixed
 * prices, session ids, an environment, analytics, a registry, licence storage, a dispatcher that
 * runs actions inline, and a timer and payment detector driven by the test. A helper reads one
 * query parameter from a link. GlobalStateTests puts the process-wide toggle and split tests back
 * after each test in its collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Interfaces;
using Common.Tools;
using Monetization.Payments;
using Monetization.Payments.PriceProvidersInterfaces;
using Monetization.Services;
using Monetization.Services.InApp;
using Monetization.Services.TextProviders;
using Monetization.Services.TextProviders.InApp;
using SplitTesting;
using SplitTesting.Tests;
using Toggling;
using Xunit;

namespace Monetization.Tests
{
    // The program's side of the library, as small doubles.

    internal class SessionIds : IPaymentSessionIdProvider
    {
        /// <summary>
        /// One Guid per instance, returned for every product until Refresh, which ignores the
        /// product.
        /// </summary>
        private Guid _sessionId = Guid.NewGuid();

        public void Refresh(Products product) => _sessionId = Guid.NewGuid();

        public Guid GetPaymentSessionId(Products product) => _sessionId;
    }

    internal class Prices : ISubscriptionPricesProvider, IUnlimitedPriceProvider, IDiscountAmountProvider, IOfferCurrencyProvider
    {
        /// <summary>
        /// Distinct fixed prices, so a test can tell which one an offer used: OfferTests expects
        /// trial 1, short period 2, unlimited 30 and renewal 10. The exit offer costs 40 less the
        /// discount 5, giving 35.
        /// </summary>
        public decimal GetShortPeriodPrice() => 10m;
        public decimal GetLongPeriodPrice() => 20m;
        public decimal GetUnlimitedPeriodPrice() => 30m;
        public decimal GetInitialShortPeriodPrice() => 1m;
        public decimal GetInitialLongPeriodPrice() => 2m;
        public decimal GetUnlimitedPrice() => 40m;
        public decimal GetDiscountAmount() => 5m;
        public Currency GetCurrency() => Currency.EUR;
    }

    /// <summary>
    /// Adds crossed-out prices 100, 200 and 300; the mega pack offers need them and throw
    /// InvalidCastException with plain Prices.
    /// </summary>
    internal class CrossedOutPrices : Prices, ICrossedOutSubscriptionPricesProvider
    {
        public decimal GetCrossedOutUnlimitedPeriodPrice() => 300m;
        public decimal GetCrossedOutShortPeriodPrice() => 100m;
        public decimal GetCrossedOutLongPeriodPrice() => 200m;
    }

    internal class TestEnvironment : IEnvironmentProvider
    {
        /// <summary>
        /// Settable so a test can switch environment between calls, as the Fvd link test does.
        /// </summary>
        public ApplicationEnvironment Value { get; set; }

        public ApplicationEnvironment GetEnvironment() => Value;
    }

    internal class AnalyticsSender : IWebPaymentAnalyticsSender
    {
        /// <summary>
        /// Records product ids in call order; the session Guid is dropped.
        /// </summary>
        public List<string> StartedProductIds { get; } = new List<string>();

        public void SendPaymentStarted(Guid paymentSessionGuid, string productId) => StartedProductIds.Add(productId);
    }

    internal class InAppTexts : IInAppPaymentTextProviderFactory
    {
        public IInAppPaymentTextProvider GetTextProvider(IOffer offer) => new MegaPackInAppPaymentTextProvider(offer);
    }

    /// <summary>
    /// Declares nothing; it only has to be a non-null IDiscountOfferTextProvider for the factory.
    /// </summary>
    internal class DiscountTexts : IDiscountOfferTextProvider
    {
    }

    /// <summary>
    /// One object is both registry and session: OpenSession returns itself, so written values and
    /// the disposed flag are seen on the same instance.
    /// </summary>
    internal class Regedit : IRegedit, IRegeditSession
    {
        public Dictionary<string, string> Values { get; } = new Dictionary<string, string>();
        public bool IsDisposed { get; private set; }

        public IRegeditSession OpenSession() => this;
        public void SetValue(string name, string value) => Values[name] = value;
        public void Dispose() => IsDisposed = true;
    }

    /// <summary>
    /// In-memory key storage; Delete sets the key to null, which Read then returns.
    /// </summary>
    internal class LicenseStorage : ILicenseStorage
    {
        public string Key { get; set; }

        public void Save(string key) => Key = key;
        public void Delete() => Key = null;
        public string Read() => Key;
    }

    /// <summary>
    /// Runs each action at once on the calling thread, ignoring priority, and counts calls so tests
    /// can check the dispatcher was used.
    /// </summary>
    internal class Dispatcher : IThreadDispatcher
    {
        public int Invocations { get; private set; }

        public void Invoke(ThreadDispatcherPriority priority, Action action)
        {
            Invocations++;
            action();
        }
    }

    /// <summary>
    /// Nothing elapses by itself: Start and Stop only set IsRunning, and Elapse raises the event
    /// whether or not the timer is running.
    /// </summary>
    internal class ManualTimer : ITimer
    {
        public bool IsRunning { get; private set; }

        public event EventHandler Elapsed;

        public void Start() => IsRunning = true;
        public void Stop() => IsRunning = false;
        public void Elapse() => Elapsed?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Detect raises the event synchronously to every subscriber still attached.
    /// </summary>
    internal class Detector : IInAppSuccessfulPaymentDetector
    {
        public event Action SuccessfulPaymentDetectedEvent;

        public void Detect() => SuccessfulPaymentDetectedEvent?.Invoke();
    }

    internal static class Links
    {
        /// <summary>
        /// Returns the unescaped value of the one parameter with this name, e.g. "19.00" for
        /// discount in "?price=29.50&amp;discount=19.00". Single throws if the name appears zero or
        /// several times, and a parameter without "=" throws on index 1.
        /// </summary>
        public static string Param(string link, string name)
        {
            return new Uri(link).Query.TrimStart('?').Split('&').Select(parameter => parameter.Split('='))
                .Where(parameter => parameter[0] == name).Select(parameter => Uri.UnescapeDataString(parameter[1])).Single();
        }
    }

    /// <summary>
    /// Tests that set toggles or split tests run in this one collection and put them back.
    /// </summary>
    public abstract class GlobalStateTests : IDisposable
    {
        /// <summary>
        /// Derived classes pass this to [Collection], so xUnit runs them one after another rather
        /// than in parallel with each other.
        /// </summary>
        public const string Collection = "Toggles and split tests";

        /// <summary>
        /// xUnit disposes the test class after each test, so this runs after every test. It turns
        /// the Foundling toggle off and rolls the three split tests into Disabled. That is a roll,
        /// so AddedAndRolledWith(Disabled) is true afterwards, unlike for a test never rolled.
        /// </summary>
        public void Dispose()
        {
            Configuration.SetEnabled<FoundlingBuildConfigToggle>(false);
            SplitTests.Get<TrialFor60SplitTest>().AddAndRollWith(TrialFor60SplitTest.Groups.Disabled);
            SplitTests.Get<MainFreeFirstConversionSplitTest>().AddAndRollWith(MainFreeFirstConversionSplitTest.Groups.Disabled);
            SplitTests.Get<LowResolutionSplitTest>().AddAndRollWith(LowResolutionSplitTest.Groups.Disabled);
        }
    }
}
