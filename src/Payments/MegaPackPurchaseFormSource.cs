/*
 * Where the purchase form was opened; ToAnalyticsString sends the member name unchanged.
 */
namespace Monetization.Payments
{
    public enum MegaPackPurchaseFormSource
    {
        NewCallToActionUrl,
        NewCallToActionMp3,
        NewCallToActionMp3Pl,
        NewCallToActionDvd,
        NewCallToActionDvdMenu,
        NewCallToActionDvdPl
    }
}
