using System;
using Infrastructure.Common.CacheManager;
using Xunit;

namespace Infrastructure.Common.Tests
{
    public class CacheManagerTests
    {
        [Fact]
        public void SimpleCacheManager_LoadsOnce_AndSetObjectReplaces()
        {
            var name = Guid.NewGuid().ToString();
            var loads = 0;

            var first = SimpleCacheManager.GetObject(name, () => { loads++; return "loaded"; });
            var second = SimpleCacheManager.GetObject(name, () => { loads++; return "other"; });

            Assert.Equal("loaded", first);
            Assert.Equal("loaded", second);
            Assert.Equal(1, loads);

            SimpleCacheManager.SetObject(name, "replaced");
            Assert.Equal("replaced", SimpleCacheManager.GetObject(name));
        }

        [Fact]
        public void SimpleCacheManager_DoesNotKeepNullResults_NorEmptyNames()
        {
            var name = Guid.NewGuid().ToString();
            var loads = 0;

            SimpleCacheManager.GetObject(name, () => { loads++; return null; });
            SimpleCacheManager.GetObject(name, () => { loads++; return null; });

            Assert.Equal(2, loads);
            Assert.Null(SimpleCacheManager.GetObject(string.Empty, () => "never"));
        }

        [Fact]
        public void SimpleCacheManager_ForgetsExpiredObjects()
        {
            var name = Guid.NewGuid().ToString();

            SimpleCacheManager.SetObject(name, "short-lived", TimeSpan.FromMilliseconds(50));
            System.Threading.Thread.Sleep(300);

            Assert.Null(SimpleCacheManager.GetObject(name));
        }
    }
}
