/*
 * Static get-or-create cache over MemoryCache.Default, keyed by name with an absolute local-time
 * expiry that defaults to 30 minutes. One lock serializes lookups, callback runs and writes across
 * all names, so a slow callback delays every other caller. A null or empty name yields null. A
 * null callback result is not cached, so the callback runs again on the next call.
 */
using System;
using System.Runtime.Caching;

namespace Infrastructure.Common.CacheManager
{
	public static class SimpleCacheManager
	{
		private static readonly object Lock = new object();
		private static readonly ObjectCache Cache = MemoryCache.Default;
		private static readonly TimeSpan DefaultTimeOutTimeSpan = new TimeSpan(0, 30, 0);
        
		public delegate object DelegateCacheFunction();

		public static object GetObject(string objectName, DelegateCacheFunction callback)
		{
			return GetObject(objectName, callback, DefaultTimeOutTimeSpan);
		}

		public static object GetObject(string objectName, DelegateCacheFunction callback, TimeSpan timeOutTimeSpan)
		{
			if (string.IsNullOrEmpty(objectName))
			{
				return null;
			}

			lock (Lock)
			{
				var returnObject = Cache.Get(objectName);

				if (returnObject == null)
				{
					// The callback runs only on a miss and while the lock is held.
					returnObject = callback();

					if (returnObject != null)
					{
						Cache.AddOrGetExisting(objectName, returnObject, DateTime.Now.Add(timeOutTimeSpan));
					}
				}

				return returnObject;
			}
		}

		public static object GetObject(string objectName)
		{
			if (string.IsNullOrEmpty(objectName))
			{
				return null;
			}

			lock (Lock)
			{
                return Cache.Get(objectName);
			}
		}

		public static void SetObject(string objectName, object value)
		{
			SetObject(objectName, value, DefaultTimeOutTimeSpan);
		}

		public static void SetObject(string objectName, object value, TimeSpan timespan)
		{
			lock (Lock)
			{
				// An empty name or a null value is silently ignored, and any existing entry is
				// left in place.
				if (!string.IsNullOrEmpty(objectName) && value != null)
				{
					// MemoryCache.Add does not overwrite an existing key, so the old entry is
					// removed first to let the new value and expiry replace it.
					if (Cache[objectName] != null) Cache.Remove(objectName);
					Cache.Add(objectName, value, DateTime.Now.Add(timespan));
				}
			}
		}
	}
}
