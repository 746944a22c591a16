/*
 * Checks licence key storage, waiting for a key from the refusing server, and how the last
 * activation time is written to the registry double.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using Common.Tools;
using Monetization.Services;
using Stubs;
using Xunit;

namespace Monetization.Tests
{
    public class LicenseTests
    {
        [Fact]
        public void BusinessLicenseStorage_ReadsTheMachineKeyFirstAndWritesOnlyTheUsersKey()
        {
            var machine = new LicenseStorage();
            var user = new LicenseStorage();
            // The first storage is the machine one, the second the user one, as the assertions
            // below show.
            var storage = new BusinessLicenseStorage(machine, user);

            storage.Save("user-key");
            Assert.Equal("user-key", user.Key);
            Assert.Equal("user-key", storage.Read());

            machine.Key = "machine-key";
            Assert.Equal("machine-key", storage.Read());

            // Delete clears only the user key, so the machine key still wins on Read.
            storage.Delete();
            Assert.Null(user.Key);
            Assert.Equal("machine-key", storage.Read());
        }

        [Fact]
        public async Task LicenseKeyReceiver_EndsWithNullWhenTheServerRefuses()
        {
            var server = new RefusingLicenseServerHandler();
            var receiver = new LicenseKeyReceiver(new TestEnvironment { Value = ApplicationEnvironment.Staging }, new RefusingLicenseServerClientFactory(server));

            // A 1 ms wait against a server that answers 403 ends in null after one request; the
            // space in the order id is escaped as %20 in the staging address.
            Assert.Null(await receiver.WaitForLicenseKey("order 42", TimeSpan.FromMilliseconds(1)));
            Assert.Equal("https://staging-licenses.example/api/v1/ReadyKeys?paramId=order%2042", Assert.Single(server.RefusedRequestUris).AbsoluteUri);

            // A token already cancelled returns null without sending, so the refused list still
            // holds one address.
            Assert.Null(await receiver.WaitForLicenseKeyAsync("order 42", new CancellationToken(true)));
            Assert.Single(server.RefusedRequestUris);
        }

        [Fact]
        public void LastKeyActivationInfoSetter_WritesTheTimeInInvariantFormat()
        {
            var regedit = new Regedit();
            DateTime before = DateTime.Now.AddSeconds(-1);

            new LastKeyActivationInfoSetter(regedit).SetLastKeyActivationTime();

            // Parsing with the invariant culture checks the written format; the range allows one
            // second of clock slack before the call, and the session must be disposed.
            Assert.InRange(DateTime.Parse(regedit.Values["LastKeyActivationTime"], CultureInfo.InvariantCulture), before, DateTime.Now);
            Assert.True(regedit.IsDisposed);
        }
    }
}
