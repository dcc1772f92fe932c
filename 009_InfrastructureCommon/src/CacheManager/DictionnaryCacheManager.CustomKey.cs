/*
 * Keyed cache over a ConcurrentDictionary in which callers choose the key, storing each item
 * wrapped in a CacheObject with a creation stamp. Adding an item starts the cleanup timer if it is
 * idle. Each tick removes entries older than TimeOut and restarts the timer only while entries
 * remain. An emptied cache therefore keeps the timer stopped until the next add. Clear also stops
 * the timer.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Windows.Threading;
using Infrastructure.DataContract;

namespace Infrastructure.Common.CacheManager
{
    public class DictionnaryCacheManager<TKey, TObject> : CacheManager where TObject : DataContractBase
    {
        private readonly ConcurrentDictionary<TKey, CacheObject<TObject>> _dictionnary;

        public DictionnaryCacheManager(string sectionName, Dispatcher dispatcher)
            : base(sectionName, dispatcher)
        {
            _dictionnary = new ConcurrentDictionary<TKey, CacheObject<TObject>>();
        }

        public override void Clear()
        {
            CleanUpTimer.Stop();
            _dictionnary.Clear();
        }

        protected override void CleanUp(object sender, EventArgs eventArgs)
        {
            CleanUpTimer.Stop();

            if (!_dictionnary.Any())
            {
                return;
            }

            // An entry expires when CreatedDate plus TimeOut is earlier than now. For example,
            // with a one-hour timeout, an entry created at 10:00 gives -5 minutes at 11:05 and is
            // removed. The keys are collected into a list before any removal starts.
            var toRemove = _dictionnary.Keys.Where(key => ((_dictionnary[key].CreatedDate.Add(TimeOut) - DateTimeContext.UtcNow) < TimeSpan.Zero))
                .Select((key, item) => key).ToList();

            if (toRemove.Any())
            {
                foreach (var removeItem in toRemove)
                {
                    CacheObject<TObject> unUsed;
                    _dictionnary.TryRemove(removeItem, out unUsed);
                }
            }

            if (_dictionnary.Any())
            {
                CleanUpTimer.Start();
            }
        }

        public override bool Any()
        {
            return _dictionnary.Any();
        }

        public CacheObject<TObject> this[TKey key]
        {
            // Reading a missing key throws KeyNotFoundException; ContainsKey tests for it first.
            get { return _dictionnary[key]; }
            set
            {
                if (key == null)
                    throw new ArgumentNullException("key");

                // The assigned wrapper is unwrapped to its item and rewrapped, so its creation
                // stamp is reset to now. A null wrapper unwraps to null and is ignored.
                AddOrUpdate(key, value);
            }
        }

        public void AddOrUpdate(TKey key, TObject item)
        {
            // A null item is ignored; it neither removes nor replaces an existing entry.
            if (item == null)
            {
                return;
            }

            if (!CleanUpTimer.IsEnabled)
            {
                CleanUpTimer.Start();
            }

            // Replacing an existing key stores a new wrapper, so updating an item restarts its
            // expiry clock.
            _dictionnary.AddOrUpdate(key, item, (keyAlreadyExist, oldValue) => item);
        }

        public void Remove(TKey key)
        {
            CacheObject<TObject> cacheObject;
            // Removing a missing key is a no-op, and the timer keeps running even if the cache
            // becomes empty.
            _dictionnary.TryRemove(key, out cacheObject);
        }

        public System.Collections.Generic.ICollection<CacheObject<TObject>> Values
        {
            // ConcurrentDictionary.Values returns a snapshot, so later changes to the cache do not
            // show in it.
            get { return _dictionnary.Values; }
        }

        public bool ContainsKey(TKey key)
        {
            return _dictionnary.ContainsKey(key);
        }
    }
}
