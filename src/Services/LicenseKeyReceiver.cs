/*
 * Polls a license service for a ready key identified by paramId. The staging or production base
 * URL is chosen from the current environment. Both methods send a GET to the same URI with a new
 * HttpClient on each attempt and return the body of the first success response; a non-success
 * status just leads to another attempt. WaitForLicenseKey stops when a time budget runs out,
 * WaitForLicenseKeyAsync when cancellation is requested, and both return null when they give up.
 */
using Common.Tools;
using Common.Tools.Web;
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Toolbox.UriTools;

namespace Monetization.Services
{
    public class LicenseKeyReceiver : ILicenseKeyReceiver
    {
        private readonly IEnvironmentProvider _environmentProvider;
        private readonly IHttpClientFactory _httpClientFactory;

        public LicenseKeyReceiver(IEnvironmentProvider environmentProvider, IHttpClientFactory httpClientFactory)
        {
            _environmentProvider = environmentProvider;
            _httpClientFactory = httpClientFactory;
        }

        public async Task<string> WaitForLicenseKey(string paramId, TimeSpan waitTime)
        {
            string baseUrl = _environmentProvider.GetEnvironment() == ApplicationEnvironment.Staging ? "https://staging-licenses.example/api/v1/ReadyKeys" : "https://licenses.example/api/v1/ReadyKeys";

            Uri uri = BuildUri.FromString(baseUrl).AddOrReplaceParam("paramId", paramId).Please();

            string result = null;
            TimeSpan accumulated = TimeSpan.Zero;
            // The budget counts request time plus the 3-second pause. With a waitTime of 10 s and
            // fast replies there are about four attempts, at roughly 0, 3, 6 and 9 s.
            while (accumulated < waitTime)
            {
                DateTime start = DateTime.Now;
                using (HttpClient httpClient = _httpClientFactory.CreateClient())
                {
                    HttpResponseMessage response = await httpClient.GetAsync(uri);
                    if (response.IsSuccessStatusCode)
                    {
                        string responseString = await response.Content.ReadAsStringAsync();
                        return responseString;
                    }
                }
                await Task.Factory.StartNew(() => Thread.Sleep(3000));
                accumulated += DateTime.Now - start;
            }

            // Reached only when the budget runs out without any success response.
            return result;
        }

        public async Task<string> WaitForLicenseKeyAsync(string paramId, CancellationToken cancellationToken)
        {
            string baseUrl = _environmentProvider.GetEnvironment() == ApplicationEnvironment.Staging ? "https://staging-licenses.example/api/v1/ReadyKeys" : "https://licenses.example/api/v1/ReadyKeys";

            Uri uri = BuildUri.FromString(baseUrl).AddOrReplaceParam("paramId", paramId).Please();

            string result = null;
            TimeSpan accumulator = TimeSpan.Zero;
            TimeSpan period = TimeSpan.FromSeconds(3);

            while (!cancellationToken.IsCancellationRequested)
            {
                // The first request waits until the 10 ms sleeps add up to 3 s, which takes about
                // 300 iterations; time spent in the request itself is not counted.
                if (accumulator >= period)
                {
                    accumulator = TimeSpan.Zero;

                    using (HttpClient httpClient = _httpClientFactory.CreateClient())
                    {
                        HttpResponseMessage response = await httpClient.GetAsync(uri, cancellationToken);
                        if (response.IsSuccessStatusCode)
                        {
                            string responseString = await response.Content.ReadAsStringAsync();
                            return responseString;
                        }
                    }
                }

                // Cancellation can also end the loop by throwing OperationCanceledException from
                // this task or from GetAsync, instead of returning null.
                await Task.Factory.StartNew(() =>
                {
                    TimeSpan sleepTime = TimeSpan.FromMilliseconds(10);
                    Thread.Sleep(sleepTime);
                    accumulator = accumulator.Add(sleepTime);
                }, cancellationToken);
            }

            return result;
        }
    }
}
