/*
 * Event data carrying the source that opened the remove-branding pack purchase form, fixed at
 * construction.
 */
using System;
using Monetization.Wizards;

namespace Monetization.CustomEventArgs
{
    public class FormSourceEventArgs : EventArgs
    {
        public FormSourceEventArgs(RemoveBrandingPackPurchaseFormSource source)
        {
            FormSource = source;
        }

        public RemoveBrandingPackPurchaseFormSource FormSource { get; }
    }
}
