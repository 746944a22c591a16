using System;
using System.Collections.Generic;

namespace SplitTesting
{
    /// <summary>
    /// Keeps one instance of each split test, made on its first Get.
    /// </summary>
    public static class SplitTests
    {
        private static readonly Dictionary<Type, object> _splitTests = new Dictionary<Type, object>();

        public static T Get<T>() where T : new()
        {
            if (!_splitTests.TryGetValue(typeof(T), out object splitTest))
            {
                splitTest = new T();
                _splitTests.Add(typeof(T), splitTest);
            }

            return (T)splitTest;
        }
    }
}
