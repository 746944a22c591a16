/*
 * Reports compatibility as a single bool, with no reason given.
 */
namespace Monetization.Services
{
    public interface ICompatibilityChecker
    {
        bool IsCompatible();
    }
}
