using System;
using System.Collections.Generic;
using System.Linq;

namespace Infrastructure.Common.Extension
{
    /// <summary>
    /// Extensions of dictionaries.
    /// </summary>
    public static class DictionaryExtensions
    {
        /// <summary>
        /// Removes every entry whose value matches the predicate.
        /// </summary>
        public static void RemoveAll<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, Func<TValue, bool> predicate)
        {
            foreach (var key in dictionary.Where(entry => predicate(entry.Value)).Select(entry => entry.Key).ToList())
            {
                dictionary.Remove(key);
            }
        }
    }
}
