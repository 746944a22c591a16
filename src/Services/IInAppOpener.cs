/*
 * Opens a payment link inside the application. One overload takes a two-letter payment system
 * code, and the other reports completion through an out flag.
 */
using Monetization.Payments;

namespace Monetization.Services
{
    public interface IInAppOpener
    {
        void OpenInApp(string paymentLink, IPaymentInfo paymentInfo, string paymentSystemTwoLetters);

        void OpenInApp(string paymentLink, IPaymentInfo paymentInfo, out bool isCompleted);
    }
}
