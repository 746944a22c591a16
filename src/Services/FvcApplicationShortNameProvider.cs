/*
 * Returns the fixed short application name "fvc" on every call.
 */
using Common.Tools;

namespace Monetization.Services
{
    public class FvcApplicationShortNameProvider : IApplicationShortNameProvider
    {
        public string GetApplicationShortName() => "fvc";
    }
}
