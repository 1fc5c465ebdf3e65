using System.Collections.Generic;

namespace Modbus.Utility
{
    /// <summary>
    /// Copies of collections that the caller may change without touching the original.
    /// </summary>
    public static class FatCopy<TKey, TValue>
    {
        /// <summary>
        /// A new dictionary with the same keys and values (the values themselves are shared).
        /// </summary>
        public static Dictionary<TKey, TValue> CloneDictionary(Dictionary<TKey, TValue> source)
        {
            return new Dictionary<TKey, TValue>(source, source.Comparer);
        }
    }
}
