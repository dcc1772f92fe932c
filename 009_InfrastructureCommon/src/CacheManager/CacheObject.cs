/*
 * Wraps a data contract with its UniqueId as key and a UTC creation stamp taken when it is
 * wrapped. Implicit conversions let callers store and read items without naming the wrapper. A
 * null wrapper unwraps to null.
 */
using System;
using Infrastructure.DataContract;

namespace Infrastructure.Common.CacheManager
{
    public class CacheObject<TObjectItem> where TObjectItem: DataContractBase
    {
        public Guid Key { get; set; }

        public TObjectItem Item { get; private set; }

        public DateTime CreatedDate { get; private set; }

        private CacheObject(TObjectItem item)
        {
            Item = item;
            // A null item gives an empty Guid key, so null wrappers all share one key.
            Key = item != null ? item.UniqueId : Guid.Empty;
            // Cache cleanup compares this stamp plus TimeOut with the current time. Every
            // conversion from an item creates a new stamp.
            CreatedDate = DateTimeContext.UtcNow;
        }

        public static implicit operator CacheObject<TObjectItem>(TObjectItem value)
        {
            return new CacheObject<TObjectItem>(value);
        }

        public static implicit operator TObjectItem(CacheObject<TObjectItem> value)
        {
            return value != null ? value.Item : default(TObjectItem);
        }
    }
}
