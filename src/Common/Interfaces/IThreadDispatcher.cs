/*
 * Runs an action at a given priority; InAppPaymentModel uses it to close the checkout.
 */
using System;

namespace Common.Interfaces
{
    public interface IThreadDispatcher
    {
        void Invoke(ThreadDispatcherPriority priority, Action action);
    }
}
