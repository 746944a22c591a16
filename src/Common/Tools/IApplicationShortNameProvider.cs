/*
 * Supplies the application's short name as a string.
 */
namespace Common.Tools
{
    public interface IApplicationShortNameProvider
    {
        string GetApplicationShortName();
    }
}
