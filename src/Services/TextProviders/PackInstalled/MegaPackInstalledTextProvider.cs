/*
 * Provides the title, body and button label of the window shown after the pack is installed, read
 * once in the constructor. The button uses MegaPackInstalledSuccessButton instead of the OK label.
 */
using Common;

namespace Monetization.Services.TextProviders.PackInstalled
{
    using Monetization.Resources;

    public class MegaPackInstalledTextProvider : IPackInstalledTextProvider
    {
        public MegaPackInstalledTextProvider()
        {
            PackInstalledWindowText = Monetization.FVCMegaPackInstalledWindowText;
            PackInstalledWindowTitle = Monetization.FVCMegaPackInstalledWindowTitle;
            PackInstalledButtonText = DravotoCommon.MegaPackInstalledSuccessButton;
        }

        public string PackInstalledWindowTitle { get; }
        public string PackInstalledWindowText { get; }
        public string PackInstalledButtonText { get; }
    }
}
