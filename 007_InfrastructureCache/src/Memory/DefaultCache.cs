/*
 * Implements the cache contract on top of the process-wide MemoryCache.Default, so every instance
 * shares one store. Plain writes set the value with an absolute expiration computed from now, or
 * with none. Read-modify-write operations (expiration changes, list merges and removals, counters)
 * first take a lock from Lock, which claims a separate "lock:"-prefixed entry. They release it in
 * a finally block through Unlock. Batch and lifecycle calls do nothing, because each write takes
 * effect at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Caching;
using Infrastructure.Cache;
using Infrastructure.Cache.Interface;

namespace Infrastructure.Cache.Memory
{
    public partial class DefaultCache : ICache
    {
        public void AddKeyValue<T>(string key, T value)
        {
            MemoryCache.Default.Set(key, value, ObjectCache.InfiniteAbsoluteExpiration);
        }

        public void AddKeyValue<T>(string key, T value, TimeSpan? expiration)
        {
            // A relative expiration becomes an absolute time, so 30 seconds means now plus 30
            // seconds. Null means the entry never expires by time.
            MemoryCache.Default.Set(key, value, expiration.HasValue ? DateTimeOffset.UtcNow.AddMilliseconds(expiration.Value.TotalMilliseconds) : ObjectCache.InfiniteAbsoluteExpiration);
        }

        public void UpdateKeyValue<T>(string key, T value)
        {
            MemoryCache.Default.Set(key, value, ObjectCache.InfiniteAbsoluteExpiration);
        }

        public void UpdateKeyValue<T>(string key, T value, TimeSpan? expiration)
        {
            MemoryCache.Default.Set(key, value, expiration.HasValue ? DateTimeOffset.UtcNow.AddMilliseconds(expiration.Value.TotalMilliseconds) : ObjectCache.InfiniteAbsoluteExpiration);
        }

        public T GetKeyValue<T>(string key)
        {
            if (MemoryCache.Default.Contains(key))
            {
                // A stored value of another type makes this cast throw. A missing key gives
                // default(T), such as null or 0.
                return (T)MemoryCache.Default.Get(key);
            }

            return default;
        }

        public T[] GetKeyValues<T>(string[] keys)
        {
            // GetValues returns only entries that exist, so missing keys are skipped and the
            // result can be shorter than keys instead of holding defaults.
            var values = MemoryCache.Default.GetValues(keys);
            if (values == null)
                return new T[0];

            return values.Select(v => (T)v.Value).ToArray();
        }

        public void DeleteKeyValue(string key)
        {
            MemoryCache.Default.Remove(key);
        }

        public Guid? Lock(string key, int maxRetry = 100, int lockTimeout = 5)
        {
            // The lock entry holds a fresh Guid. Add succeeds only when no such entry exists, so
            // only one caller holds it at a time. The entry expires after lockTimeout seconds,
            // which frees a lock that is never released. Failed tries sleep 10 to 99 ms, so with
            // the defaults the method gives up after 100 tries, roughly 1 to 10 seconds.
            var lockId = Guid.NewGuid();
            var obtained = false;
            for (int i = 0; i < maxRetry && !obtained; i++)
            {
                var lockKey = "lock:" + key;
                obtained = MemoryCache.Default.Add(lockKey, lockId, DateTimeOffset.UtcNow.AddSeconds(lockTimeout));
                if (!obtained)
                {
                    System.Threading.Thread.Sleep(new Random().Next(10, 100));
                }
            }
            return obtained ? lockId : (Guid?)null;
        }

        public bool Unlock(string key, Guid lockValue)
        {
            var lockKey = "lock:" + key;
            // Only a matching Guid removes the entry. Another token, or a lock that has already
            // expired, returns false.
            var currentLock = GetKeyValue<Guid?>(lockKey);
            if (currentLock.HasValue && currentLock.Value == lockValue)
            {
                DeleteKeyValue(lockKey);
                return true;
            }
            return false;
        }

        public string[] GetKeys(string keyFilter)
        {
            // A null or empty filter turns into an empty prefix, which matches every key. Only a
            // trailing "*" is stripped, so "user:*" matches keys starting with "user:".
            var prefix = string.IsNullOrEmpty(keyFilter) ? "*" : keyFilter;
            if (prefix.EndsWith("*"))
                prefix = prefix.Substring(0, prefix.Length - 1);

            var keys = new List<string>();
            foreach (var item in MemoryCache.Default)
            {
                if (string.IsNullOrEmpty(prefix) || item.Key.StartsWith(prefix))
                {
                    keys.Add(item.Key);
                }
            }
            return keys.ToArray();
        }

        public bool KeyExists(string key)
        {
            return MemoryCache.Default.Contains(key);
        }

        /// <summary>
        /// Writes go straight to MemoryCache.Default, so a batch groups nothing and AbortBatch
        /// cannot undo them.
        /// </summary>
        public void BeginBatch()
        {
            // No-op for memory cache
        }

        public void ExecuteBatch()
        {
            // No-op for memory cache
        }

        public string[] ScanKeys()
        {
            return GetKeys(null);
        }

        public string GetRawValue(string key, out TimeSpan? timeToLive)
        {
            // No expiration is read back. A non-string value makes the cast throw.
            timeToLive = null;
            if (MemoryCache.Default.Contains(key))
            {
                return (string)MemoryCache.Default.Get(key);
            }
            return null;
        }

        public void AbortBatch()
        {
            // No-op
        }

        public void Initialize()
        {
        }

        public void Shutdown()
        {
        }

        public bool IsActive()
        {
            return true;
        }

        public void SetExpiration(string key, TimeSpan expiration)
        {
            if (MemoryCache.Default.Contains(key))
            {
                // The lock keeps the get and the set together. If the lock can't be taken, the
                // expiration stays unchanged without any error. The new time counts from now.
                var lockId = Lock(key);
                if (lockId == null)
                    return;
                try
                {
                    var val = MemoryCache.Default.Get(key);
                    var newExpiration = DateTime.UtcNow.Add(expiration);
                    MemoryCache.Default.Set(key, val, newExpiration);
                }
                finally
                {
                    Unlock(key, lockId.Value);
                }
            }
        }

        public void AddKeyListValues(string key, string[] values, TimeSpan? expiration)
        {
            var lockId = Lock(key);
            if (lockId == null)
                return;
            try
            {
                if (MemoryCache.Default.Contains(key))
                {
                    // Existing order is kept and only values not yet present are added, so [a, b]
                    // plus [b, c] gives [a, b, c]. The expiration is reset from now.
                    var listItems = ((string[])MemoryCache.Default.Get(key)).ToList();
                    values.ToList().ForEach(v =>
                    {
                        if (!listItems.Contains(v))
                        {
                            listItems.Add(v);
                        }
                    });

                    MemoryCache.Default.Set(key, listItems.ToArray(), expiration.HasValue ? DateTimeOffset.UtcNow.AddMilliseconds(expiration.Value.TotalMilliseconds) : ObjectCache.InfiniteAbsoluteExpiration);
                }
                else
                {
                    MemoryCache.Default.Set(key, values, expiration.HasValue ? DateTimeOffset.UtcNow.AddMilliseconds(expiration.Value.TotalMilliseconds) : ObjectCache.InfiniteAbsoluteExpiration);
                }
            }
            finally
            {
                Unlock(key, lockId.Value);
            }
        }

        public void RemoveKeyListValues(string key, string[] values)
        {
            var lockId = Lock(key);
            if (lockId == null)
                return;
            try
            {
                if (MemoryCache.Default.Contains(key))
                {
                    var listItems = ((string[])MemoryCache.Default.Get(key)).ToList();
                    values.ToList().ForEach(v =>
                    {
                        if (listItems.Contains(v))
                        {
                            // List.Remove drops only the first match.
                            listItems.Remove(v);
                        }
                    });

                    // The list is stored with no expiration, replacing any it had.
                    MemoryCache.Default.Set(key, listItems.ToArray(), ObjectCache.InfiniteAbsoluteExpiration);
                }
            }
            finally
            {
                Unlock(key, lockId.Value);
            }
        }

        public string[] GetKeyListValues(string key)
        {
            if (MemoryCache.Default.Contains(key))
            {
                return (string[])MemoryCache.Default.Get(key);
            }
            return new string[0];
        }

        public void RemoveKeyListAllValues(string key)
        {
            MemoryCache.Default.Remove(key);
        }

        public long Increment(string key)
        {
            var lockID = Lock(key);
            // -1 means the lock could not be taken.
            if (lockID == null)
                return -1;
            try
            {
                var val = MemoryCache.Default.Get(key);
                long curr;
                // A missing or non-long value restarts the count, so a fresh key returns 1.
                if (val != null && val is long)
                {
                    curr = (long)val;
                    curr++;
                }
                else
                {
                    curr = 1;
                }
                MemoryCache.Default.Set(key, curr, ObjectCache.InfiniteAbsoluteExpiration);
                return curr;
            }
            finally
            {
                Unlock(key, lockID.Value);
            }
        }

        public long Decrement(string key)
        {
            var lockID = Lock(key);
            if (lockID == null)
                return -1;
            try
            {
                var val = MemoryCache.Default.Get(key);
                long curr;
                if (val != null && val is long)
                {
                    curr = (long)val;
                    curr--;
                }
                else
                {
                    // A missing or non-long value becomes 0 rather than -1, while a stored 5
                    // becomes 4.
                    curr = 0;
                }
                MemoryCache.Default.Set(key, curr, ObjectCache.InfiniteAbsoluteExpiration);
                return curr;
            }
            finally
            {
                Unlock(key, lockID.Value);
            }
        }
    }
}
