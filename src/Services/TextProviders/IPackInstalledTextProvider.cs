/*
 * Title, body text and button label of the pack-installed window.
 */
namespace Monetization.Services.TextProviders
{
    public interface IPackInstalledTextProvider
    {
        string PackInstalledWindowTitle { get; }

        string PackInstalledWindowText { get; }

        string PackInstalledButtonText { get; }
    }
}
