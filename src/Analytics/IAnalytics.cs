/*
 * The single entry point through which any analytics event is handed on.
 */
namespace Analytics
{
    public interface IAnalytics
    {
        void HandleEvent(IAnalyticsEvent analyticsEvent);
    }
}
