/*
 * Provides the title, body and button label of the window shown once the super sale pack is
 * activated. All three are read once in the constructor, and the button uses the shared OK string.
 */
using Common;

namespace Monetization.Services.TextProviders.PackInstalled
{
    using Monetization.Resources;

    public class SuperSalePackInstalledTextProvider : IPackInstalledTextProvider
    {
        public SuperSalePackInstalledTextProvider()
        {
            PackInstalledWindowText = Monetization.MsgSuperSalePackActivatedText;
            PackInstalledWindowTitle = Monetization.MsgSuperSalePackActivatedTitle;
            PackInstalledButtonText = DravotoCommon.OK;
        }

        public string PackInstalledWindowTitle { get; }
        
        public string PackInstalledWindowText { get; }
        
        public string PackInstalledButtonText { get; }
    }
}
