/*
 * Provides the title, body and button label of the window shown after the remove-branding pack is
 * installed. All three are read from resources once in the constructor, and the button uses the
 * shared OK string.
 */
using Common;

namespace Monetization.Services.TextProviders.PackInstalled
{
    using Monetization.Resources;

    public class RemoveBrandingPackInstalledTextProvider : IPackInstalledTextProvider
    {
        public RemoveBrandingPackInstalledTextProvider()
        {
            PackInstalledWindowTitle = Monetization.FVCRemoveBrandingPackInstalled;
            PackInstalledWindowText = Monetization.FVCRemoveBrandingPackWasInstalledSuccessfully;
            PackInstalledButtonText = DravotoCommon.OK;
        }

        public string PackInstalledWindowTitle { get; }
        
        public string PackInstalledWindowText { get; }
        
        public string PackInstalledButtonText { get; }
    }
}
