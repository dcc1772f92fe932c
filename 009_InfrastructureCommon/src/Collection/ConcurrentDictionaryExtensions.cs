using System.Collections.Concurrent;

namespace Infrastructure.Common.Collection
{
    /// <summary>
    /// Implements extentions methods for the concurrent dictionary
    /// </summary>
    public static class ConcurrentDictionaryExtensions
    {
        #region Public Methods

        /// <summary>
        /// Tries to add an item to a dictionary in multithread safe way retrying the operation if needed
        /// </summary>
        public static bool TryAddWithRetries<TKey, TValue>(this ConcurrentDictionary<TKey, TValue> dictionary, TKey key, TValue value, short maxAttempts = 3)
        {
            // Retrying does not change the result when the key already exists, because TryAdd
            // keeps failing until it is removed.
            for (int i = 0; i < maxAttempts; ++i)
            {
                if (dictionary.TryAdd(key, value))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Tries to get value from dictionary in multithread safe way retrying the operation if needed
        /// </summary>
        public static bool TryGetValueWithRetries<TKey, TValue>(this ConcurrentDictionary<TKey, TValue> dictionary, TKey key, out TValue value, short maxAttempts = 3)
        {
            value = default(TValue);

            for (int i = 0; i < maxAttempts; ++i)
            {
                if (dictionary.TryGetValue(key, out value))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Tries to remove an item from a dictionary in multithread safe way retrying the operation if needed
        /// </summary>
        /// <returns>true if the key was found and deleted, false otherwise</returns>
        public static bool TryRemoveWithRetries<TKey, TValue>(this ConcurrentDictionary<TKey, TValue> dictionary, TKey key, short maxAttempts = 3)
        {
            for (int i = 0; i < maxAttempts; ++i)
            {
                if (dictionary.TryRemove(key, out _))
                {
                    return true;
                }
            }

            return false;
        }
        #endregion
    }
}
