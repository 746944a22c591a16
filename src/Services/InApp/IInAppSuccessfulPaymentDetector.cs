/*
 * Raises an event when a payment is detected; InAppPaymentModel then marks the order completed.
 */
using System;

namespace Monetization.Services.InApp
{
    public interface IInAppSuccessfulPaymentDetector
    {
        event Action SuccessfulPaymentDetectedEvent;
    }
}
