/*
 * Guid-keyed concurrent dictionary whose indexer returns null for a missing key. Add ignores null
 * items and Guid.Empty and overwrites an existing key, and Remove ignores absent keys.
 */
using System;
using System.Collections.Concurrent;

namespace Infrastructure.Common.Collection
{
    public class ConcurrentDictionnary<TObject> : ConcurrentDictionary<Guid, TObject> where TObject : class
    {
        public new TObject this[Guid key]
        {
            get { return TryGetValue(key, out TObject value) ? value : default(TObject); }
        }

        public void Add(Guid key, TObject item)
        {
            if (item == null || key.Equals(Guid.Empty))
            {
                return;
            }
            AddOrUpdate(key, item, (keyAlreadyExist, oldValue) => item);
        }

        public void Remove(Guid key)
        {
            TryRemove(key, out _);
        }
    }
}
