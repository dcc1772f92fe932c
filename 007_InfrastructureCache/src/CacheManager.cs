/*
 * Holds one shared ICache, chosen on first use between RedisCache and the in-memory DefaultCache
 * from the configured Redis connection string. It also offers a generic retry helper that swallows
 * every exception except on the final attempt.
 */
using Infrastructure.Cache.Memory;
using Infrastructure.Cache.Redis;
using System;
using System.Threading;

namespace Infrastructure.Cache
{
    public static class CacheManager
    {
        private static ICache _cache;
        
        /// <summary>
        /// Created on first read and then reused; SetCacheForTest can replace it at any time.
        /// </summary>
        public static ICache Cache => _cache ?? (_cache = CreateCache());

        private static ICache CreateCache()
        {
            // Redis is chosen only when the connection string is non-empty and not localhost;
            // otherwise the in-memory DefaultCache is used.
            return RedisConnectionHelper.IsUsingCache() ? (ICache)new RedisCache() : new DefaultCache();
        }

        /// <summary>
        /// retry operation on error
        /// </summary>
        /// <param name="func"></param>
        /// <param name="retryCount"></param>
        /// <param name="retryDelay">milliseconds</param>
        /// <returns></returns>
        public static TResult ExecuteWithRetry<TResult>(Func<TResult> func, int retryCount = 3, int retryDelay = 500)
        {
            // With retryCount 3, the loop makes attempts 1 and 2 and sleeps retryDelay ms after
            // each failure, and the call after the loop is attempt 3. Any exception is swallowed
            // inside the loop, but the last call's exception reaches the caller. A retryCount of 1
            // or less skips the loop and makes a single call.
            for (var i = 1; i < retryCount; i++)
            {
                try
                {
                    return func();
                }
                catch
                {}

                Thread.Sleep(retryDelay);
            }

            return func();
        }

        public static void SetCacheForTest(ICache cache)
        {
            _cache = cache;
        }
    }
}
