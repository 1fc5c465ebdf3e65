using System;
using System.Collections.Generic;

namespace G5Config.Utility
{
    public static class ExtensionMethods
    {
        /// <summary>
        /// Index of the first item that matches predicate, or -1 when none does.
        /// </summary>
        public static int IndexOf<T>(this IEnumerable<T> source, Func<T, bool> predicate)
        {
            var index = 0;
            foreach (var item in source)
            {
                if (predicate(item))
                    return index;
                index++;
            }
            return -1;
        }
    }
}
