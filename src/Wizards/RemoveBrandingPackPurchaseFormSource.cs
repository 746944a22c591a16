/*
 * Enum that declares no named values; only a cast or default gives one.
 */
namespace Monetization.Wizards
{
    public enum RemoveBrandingPackPurchaseFormSource
    {
    }
}
