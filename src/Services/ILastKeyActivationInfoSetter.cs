/*
 * Records the time of the last key activation; the time is chosen by the implementation.
 */
namespace Monetization.Services
{
    public interface ILastKeyActivationInfoSetter
    {
        void SetLastKeyActivationTime();
    }
}
