using System;
using System.Threading;
using Infrastructure.Cache.Memory;
using Infrastructure.Cache.Redis;
using Xunit;

namespace Infrastructure.Cache.Tests
{
    /// <summary>
    /// The same calls on the memory cache and on the Redis server that CI starts (REDIS_SERVER,
    /// default 127.0.0.1:6379).
    /// </summary>
    public class CacheTests
    {
        private static readonly string RedisServer = Environment.GetEnvironmentVariable("REDIS_SERVER") ?? "127.0.0.1:6379";

        private static RedisCache NewRedisCache()
        {
            RedisCache.Host = RedisServer;
            return new RedisCache();
        }

        private static void SetGetExpireAndHash(ICache cache)
        {
            var key = "test:" + Guid.NewGuid();

            cache.AddKeyValue(key, "first");
            cache.UpdateKeyValue(key, "second");
            Assert.Equal("second", cache.GetKeyValue<string>(key));
            Assert.Equal(new[] { "second" }, cache.GetKeyValues<string>(new[] { key, key + ":missing" }));
            cache.DeleteKeyValue(key);
            Assert.False(cache.KeyExists(key));
            Assert.Null(cache.GetKeyValue<string>(key));

            cache.AddKeyValue(key + ":short", 7, TimeSpan.FromMilliseconds(300));
            Assert.Equal(7, cache.GetKeyValue<int>(key + ":short"));
            Thread.Sleep(800);
            Assert.False(cache.KeyExists(key + ":short"));

            cache.AddHashValue(key + ":hash", "a", 5);
            cache.AddHashValue(key + ":hash", "b", "text");
            cache.RemoveHashValue(key + ":hash", "a");
            var hash = cache.GetHashValues(key + ":hash");
            Assert.Single(hash);
            Assert.Contains("text", hash["b"]);
            cache.RemoveHashValue(key + ":hash", "b");
            Assert.Empty(cache.GetHashValues(key + ":hash"));
        }

        private static void LockIsHeldUntilReleased(ICache cache)
        {
            var key = "test:" + Guid.NewGuid();
            using (new CacheLock(cache, key))
            {
                Assert.Null(cache.Lock(key, 1));
            }

            var lockId = cache.Lock(key, 1);
            Assert.NotNull(lockId);
            Assert.False(cache.Unlock(key, Guid.NewGuid()));
            Assert.True(cache.Unlock(key, lockId.Value));
            Assert.False(cache.Unlock(key, lockId.Value));
        }

        [Fact]
        public void MemoryCache_SetsGetsExpiresHashesAndLocks()
        {
            var cache = new DefaultCache();
            SetGetExpireAndHash(cache);
            LockIsHeldUntilReleased(cache);

            var key = "test:" + Guid.NewGuid();
            using (new DefaultCacheBatch(cache))
            {
                cache.AddKeyListValues(key, new[] { "a", "b" }, null);
                cache.AddKeyListValues(key, new[] { "b", "c" }, null);
                Assert.Equal(new[] { "a", "b", "c" }, cache.GetKeyListValues(key));
            }
            Assert.Equal(1, cache.Increment(key + ":n"));
            Assert.Equal(2, cache.Increment(key + ":n"));
            Assert.Equal(1, cache.Decrement(key + ":n"));
        }

        [Fact]
        public void RedisCache_SetsGetsExpiresHashesAndLocks()
        {
            var cache = NewRedisCache();
            cache.Initialize();
            SetGetExpireAndHash(cache);
            LockIsHeldUntilReleased(cache);

            var key = "test:" + Guid.NewGuid();
            cache.AddKeyValue(key, "v", TimeSpan.FromSeconds(30));
            Assert.Equal("v", cache.GetKeyValue<string>(key, out TimeSpan? expiration));
            Assert.InRange(expiration.Value.TotalSeconds, 1, 30);
            cache.DeleteKeyValue(key);
        }

        [Fact]
        public void RedisCache_BatchSendsOnExecuteAndNothingOnAbort()
        {
            var cache = NewRedisCache();
            var key = "test:" + Guid.NewGuid();

            using (new RedisCacheBatch(cache))
            {
                cache.AddKeyValue(key, 1);
                cache.AddKeyListValues(key + ":list", new[] { "a", "b" }, TimeSpan.FromMinutes(1));
                Assert.False(cache.KeyExists(key));
            }
            Assert.Equal(1, cache.GetKeyValue<int>(key));
            Assert.Equal(new[] { "a", "b" }, cache.GetKeyListValues(key + ":list"));

            cache.BeginBatch();
            cache.DeleteKeyValue(key);
            cache.AbortBatch();
            Assert.True(cache.KeyExists(key));
            Assert.Throws<InvalidOperationException>(() => { cache.BeginBatch(); cache.BeginBatch(); });
            cache.AbortBatch();
            cache.DeleteKeyValue(key);
            cache.RemoveKeyListAllValues(key + ":list");
        }

        [Fact]
        public void CacheChoice_FollowsTheRedisServerConnectionString()
        {
            Assert.False(RedisConnectionHelper.IsUsingCache(null));
            Assert.False(RedisConnectionHelper.IsUsingCache(""));
            Assert.False(RedisConnectionHelper.IsUsingCache("LocalHost"));
            Assert.True(RedisConnectionHelper.IsUsingCache("127.0.0.1:6379"));

            // App.config names a server, so the manager creates the Redis cache.
            Assert.Equal("127.0.0.1:6379", RedisConnectionHelper.LoadRedisConnectionString());
            Assert.IsType<RedisCache>(CacheManager.Cache);
        }
    }
}
