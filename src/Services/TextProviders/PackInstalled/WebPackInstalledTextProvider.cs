/*
 * Provides the title, body and button label of the window shown after the web pack is installed,
 * read once in the constructor. Its button uses MegaPackInstalledSuccessButton rather than OK.
 */
using Common;

namespace Monetization.Services.TextProviders.PackInstalled
{
    using Monetization.Resources;

    public class WebPackInstalledTextProvider : IPackInstalledTextProvider
    {
        public WebPackInstalledTextProvider()
        {
            PackInstalledWindowText = Monetization.FVCWebPackWasInstalledSuccessfully;
            PackInstalledWindowTitle = Monetization.FVCWebPackInstalled;
            PackInstalledButtonText = DravotoCommon.MegaPackInstalledSuccessButton;
        }

        public string PackInstalledWindowTitle { get; }
        public string PackInstalledWindowText { get; }
        public string PackInstalledButtonText { get; }
    }
}
