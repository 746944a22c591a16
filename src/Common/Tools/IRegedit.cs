/*
 * Opens a registry session; the session is IDisposable, so dispose of it after setting values.
 */
namespace Common.Tools
{
    public interface IRegedit
    {
        IRegeditSession OpenSession();
    }
}
