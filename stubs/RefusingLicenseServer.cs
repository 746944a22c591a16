// Stand-in for the licence server, which cannot be had here; it is no part of the library. The
// tests and the example hand its client factory to LicenseKeyReceiver. Every request is refused
// with HTTP 403, so no licence key ever comes from it; it keeps the address of each refused request.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Stubs
{
    public class RefusingLicenseServerHandler : HttpMessageHandler
    {
        public List<Uri> RefusedRequestUris { get; } = new List<Uri>();

        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            RefusedRequestUris.Add(request.RequestUri);
            return Task.FromResult(new HttpResponseMessage(HttpStatusCode.Forbidden) { RequestMessage = request });
        }
    }

    public class RefusingLicenseServerClientFactory : IHttpClientFactory
    {
        private readonly RefusingLicenseServerHandler _handler;

        public RefusingLicenseServerClientFactory(RefusingLicenseServerHandler handler)
        {
            _handler = handler;
        }

        public HttpClient CreateClient(string name)
        {
            return new HttpClient(_handler, false);
        }
    }
}
