/*
 * A marker interface; each event carries its data only in its own properties.
 */
namespace Analytics
{
    public interface IAnalyticsEvent
    {
    }
}
