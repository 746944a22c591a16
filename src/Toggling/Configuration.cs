using System;
using System.Collections.Generic;

namespace Toggling
{
    /// <summary>
    /// The set of enabled toggles; the program enables those of its build at start.
    /// </summary>
    public static class Configuration
    {
        private static readonly HashSet<Type> _enabledToggles = new HashSet<Type>();

        public static bool IsEnabled<T>()
        {
            return _enabledToggles.Contains(typeof(T));
        }

        public static void SetEnabled<T>(bool isEnabled)
        {
            if (isEnabled)
                _enabledToggles.Add(typeof(T));
            else
                _enabledToggles.Remove(typeof(T));
        }
    }
}
