using System;
using System.Collections.Generic;
using System.Runtime.Caching;
using Infrastructure.DataContract;

namespace Infrastructure.Cache.Memory
{
    /// <summary>
    /// Hash values and reads with expiry of the memory cache. A hash is a dictionary of attribute
    /// to value, each value serialized as the Redis cache stores it.
    /// </summary>
    public partial class DefaultCache
    {
        public T GetKeyValue<T>(string key, out TimeSpan? keyExpiration)
        {
            // As in GetRawValue, the memory cache reports no time-to-live.
            keyExpiration = null;
            return GetKeyValue<T>(key);
        }

        public void AddHashValue<T>(string key, string attribute, T value)
        {
            var lockId = Lock(key);
            if (lockId == null)
                return;
            try
            {
                var hash = MemoryCache.Default.Get(key) is Dictionary<string, string> current ? new Dictionary<string, string>(current) : new Dictionary<string, string>();
                hash[attribute] = DataContractJsonSerializerHelper.Serialize(value);
                MemoryCache.Default.Set(key, hash, ObjectCache.InfiniteAbsoluteExpiration);
            }
            finally
            {
                Unlock(key, lockId.Value);
            }
        }

        public void RemoveHashValue(string key, string attribute)
        {
            var lockId = Lock(key);
            if (lockId == null)
                return;
            try
            {
                if (MemoryCache.Default.Get(key) is Dictionary<string, string> current && current.ContainsKey(attribute))
                {
                    var hash = new Dictionary<string, string>(current);
                    hash.Remove(attribute);
                    // Like Redis, a hash left without attributes no longer exists.
                    if (hash.Count == 0)
                        MemoryCache.Default.Remove(key);
                    else
                        MemoryCache.Default.Set(key, hash, ObjectCache.InfiniteAbsoluteExpiration);
                }
            }
            finally
            {
                Unlock(key, lockId.Value);
            }
        }

        public Dictionary<string, string> GetHashValues(string key)
        {
            // A copy, so the caller cannot change the stored hash; a missing key gives an empty one.
            return MemoryCache.Default.Get(key) is Dictionary<string, string> hash ? new Dictionary<string, string>(hash) : new Dictionary<string, string>();
        }
    }
}
