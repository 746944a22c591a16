/*
 * Builds installed-window texts for any pack by name: every "%PackName%" token in the title and
 * text resources is replaced with packName. For example, a template "%PackName% installed" with
 * "Gold" gives "Gold installed". A resource without the token is left unchanged.
 */
using Common;

namespace Monetization.Services.TextProviders.PackInstalled
{
    using Monetization.Resources;

    public class PackInstalledTextProvider : IPackInstalledTextProvider
    {
        public PackInstalledTextProvider(string packName)
        {
            PackInstalledWindowTitle = Monetization.PackInstalledWindowTitle.Replace("%PackName%", packName);
            PackInstalledWindowText = Monetization.PackInstalledWindowText.Replace("%PackName%", packName);
            PackInstalledButtonText = DravotoCommon.OK;
        }

        public string PackInstalledWindowTitle { get; }
        public string PackInstalledWindowText { get; }
        public string PackInstalledButtonText { get; }
    }
}
