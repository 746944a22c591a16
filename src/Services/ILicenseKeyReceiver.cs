/*
 * Waits for a licence key by id, either for a set time or until cancelled. Program reads a null
 * result as no key having come.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Monetization.Services
{
    public interface ILicenseKeyReceiver
    {
        Task<string> WaitForLicenseKey(string paramId, TimeSpan waitTime);

        Task<string> WaitForLicenseKeyAsync(string paramId, CancellationToken cancellationToken);
    }
}
