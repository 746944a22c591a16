using System;

namespace Common.Tools
{
    /// <summary>
    /// Values set in a session are written to the application's registry key.
    /// </summary>
    public interface IRegeditSession : IDisposable
    {
        void SetValue(string name, string value);
    }
}
