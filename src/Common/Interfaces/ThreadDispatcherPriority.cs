/*
 * Send is the only priority, and InAppPaymentModel uses it when it closes the checkout.
 */
namespace Common.Interfaces
{
    public enum ThreadDispatcherPriority
    {
        Send
    }
}
