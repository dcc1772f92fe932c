/*
 * Declares the contract for a key-value cache: typed values with an optional relative expiration,
 * per-key hashes and string lists, counters, key lookups and scans, and a lock that hands out a
 * token. Lifecycle and batch calls sit around the data operations.
 */
using System;
using System.Collections.Generic;

namespace Infrastructure.Cache
{
    public interface ICache
    {
        void Initialize();
        void Shutdown();

        void BeginBatch();
        void ExecuteBatch();
        void AbortBatch();

        void AddKeyValue<T>(string key, T value);
        void AddKeyValue<T>(string key, T value, TimeSpan? expiration);

        void UpdateKeyValue<T>(string key, T value);
        void UpdateKeyValue<T>(string key, T value, TimeSpan? expiration);

        T GetKeyValue<T>(string key);
        T[] GetKeyValues<T>(string[] keys);
        T GetKeyValue<T>(string key, out TimeSpan? keyExpiration);

        void SetExpiration(string key, TimeSpan expiration);

        void DeleteKeyValue(string key);

        void AddHashValue<T>(string key, string attribute, T value);
        void RemoveHashValue(string key, string attribute);
        Dictionary<string, string> GetHashValues(string key);

        void AddKeyListValues(string key, string[] values, TimeSpan? expiration);
        void RemoveKeyListValues(string key, string[] values);
        string[] GetKeyListValues(string key);
        void RemoveKeyListAllValues(string key);

        /// <summary>
        /// Returns a Guid token when the lock is taken, or null after maxRetry failed tries.
        /// DefaultCache reads lockTimeout as seconds, and the same token must be passed to Unlock
        /// to release the lock.
        /// </summary>
        Guid? Lock(string key, int maxRetry = 100, int lockTimeout = 5);
        bool Unlock(string key, Guid lockValue);

        long Increment(string key);
        long Decrement(string key);

        bool KeyExists(string key);
        string[] GetKeys(string keyFilter);
        string[] ScanKeys();
        string GetRawValue(string key, out TimeSpan? timeToLive);
        bool IsActive();
    }
}
