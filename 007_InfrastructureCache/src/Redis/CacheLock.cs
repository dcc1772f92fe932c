/*
 * Wraps a lock taken on an ICache in an IDisposable so a using block releases it. Only
 * DefaultCache and RedisCache are accepted. The constructor throws for any other cache or when no
 * lock token was obtained, and Dispose releases the lock with the token it received.
 */
using Infrastructure.Cache.Memory;
using Infrastructure.Cache.Redis;
using System;

namespace Infrastructure.Cache.Redis
{
    public class CacheLock : IDisposable
    {
        private readonly ICache _cache;
        private readonly string _key;
        private readonly Guid? _lockKey;

        public CacheLock(ICache cache, string key, int retryCount = 1000)
        {
            if (cache is DefaultCache)
            {
                _cache = cache;
                _key = key;
                // DefaultCache receives retryCount plus 4000 as its second Lock argument, 5000
                // with the default.
                _lockKey = cache.Lock(key, retryCount + 4000);
            }
            else if (cache is RedisCache)
            {
                _cache = cache;
                _key = key;
                // Only timeouts and connection errors are retried, up to 30 attempts one second
                // apart, and each attempt itself polls the lock key up to retryCount times.
                _lockKey = RedisCache.ExecuteWithRetry(() => cache.Lock(key, retryCount), retryCount: 30, retryDelay: 1000);
            }
            else
            {
                throw new Exception("Cache not supported for locking.");
            }

            if (!_lockKey.HasValue)
                throw new Exception("Unable to obtains lock for key " + key);
        }

        public void Dispose()
        {
            if (_lockKey.HasValue)
            {
                if (_cache is DefaultCache)
                {
                    _cache.Unlock(_key, _lockKey.Value);
                }
                else if (_cache is RedisCache)
                {
                    // Unlock uses RedisCache's default retry of three attempts, ten seconds apart.
                    RedisCache.ExecuteWithRetry(() => _cache.Unlock(_key, _lockKey.Value));
                }
            }
        }
    }
}
