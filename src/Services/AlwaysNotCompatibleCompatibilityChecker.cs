/*
 * Compatibility checker whose IsCompatible returns false on every call.
 */
namespace Monetization.Services
{
    public class AlwaysNotCompatibleCompatibilityChecker : ICompatibilityChecker
    {
        public bool IsCompatible()
        {
            return false;
        }
    }
}
