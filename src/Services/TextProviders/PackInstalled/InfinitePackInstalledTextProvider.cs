/*
 * Provides the title, body and button label of the window shown after the infinite pack is
 * installed. All three are read once in the constructor, and the button uses the shared OK string.
 */
using Common;

namespace Monetization.Services.TextProviders.PackInstalled
{
    using Monetization.Resources;

    public class InfinitePackInstalledTextProvider : IPackInstalledTextProvider
    {
        public InfinitePackInstalledTextProvider()
        {
            PackInstalledWindowText = Monetization.FACInfinitePackInstalledWindowText;
            PackInstalledWindowTitle = Monetization.FACInfinitePackInstalledWindowTitle;
            PackInstalledButtonText = DravotoCommon.OK;
        }

        public string PackInstalledWindowTitle { get; }
        public string PackInstalledWindowText { get; }
        public string PackInstalledButtonText { get; }
    }
}
