/*
 * Provides the title, body and button label of the window shown after the gold pack is installed.
 * All three are read from resources once in the constructor, and the button uses the shared OK
 * string.
 */
using Common;

namespace Monetization.Services.TextProviders.PackInstalled
{
    using Monetization.Resources;

    public class GoldPackInstalledTextProvider : IPackInstalledTextProvider
    {
        public GoldPackInstalledTextProvider()
        {
            PackInstalledWindowTitle = Monetization.FVCGoldPackInstalled;
            PackInstalledWindowText = Monetization.FVCGoldPackWasInstalledSuccessfully;
            PackInstalledButtonText = DravotoCommon.OK;
        }

        public string PackInstalledWindowTitle { get; }
        
        public string PackInstalledWindowText { get; }
        
        public string PackInstalledButtonText { get; }
    }
}
