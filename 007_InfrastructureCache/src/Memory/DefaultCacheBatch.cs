/*
 * Holds an ICache for batch use but performs no batch work, and Dispose releases nothing.
 */
using System;
using Infrastructure.Cache;
using Infrastructure.Cache.Interface;

namespace Infrastructure.Cache.Memory
{
    public class DefaultCacheBatch : ICacheBatch
    {
        private readonly ICache _cache;

        public DefaultCacheBatch(ICache cache)
        {
            _cache = cache;
        }

        public void Dispose()
        {
            // nothing to dispose
        }
    }
}
