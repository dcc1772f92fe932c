/*
 * Cache keyed by each item's own UniqueId, with the same timer cycle as the custom-key variant.
 * Adding an item starts the timer if it is idle. A tick drops entries whose CreatedDate plus
 * TimeOut has passed and restarts the timer only while entries remain. Items are stored wrapped in
 * a CacheObject, so each gets a creation stamp when it is added.
 */
using System;
using System.Linq;
using System.Windows.Threading;
using Infrastructure.DataContract;

namespace Infrastructure.Common.CacheManager
{
    public class DictionnaryCacheManager<TObject> : CacheManager where TObject : DataContractBase
    {
        private readonly Collection.ConcurrentDictionnary<CacheObject<TObject>> _dictionnary;

        public DictionnaryCacheManager(string sectionName, Dispatcher dispatcher)
            : base(sectionName, dispatcher)
        {
            _dictionnary = new Collection.ConcurrentDictionnary<CacheObject<TObject>>();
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

            // The expired wrappers are listed first and removed afterwards, each under its Key,
            // which CacheObject sets from the item's UniqueId.
            var toRemove = _dictionnary.Values
                .Where(item => ((item.CreatedDate.Add(TimeOut) - DateTimeContext.UtcNow) < TimeSpan.Zero)).ToList();

            if (toRemove.Any())
            {
                foreach (var removeItem in toRemove)
                {
                    CacheObject<TObject> unUsed;
                    _dictionnary.TryRemove(removeItem.Key, out unUsed);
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

        public CacheObject<TObject> this[Guid key]
        {
            get { return _dictionnary[key]; }
            set
            {
                if (key == null)
                {
                    throw new ArgumentNullException("key");
                }
                   
                // The indexer key is not used for storage. The item goes under its own UniqueId,
                // so cache[g1] = x with x.UniqueId g2 stores it under g2.
                AddOrUpdate(value);
            }
        }

        public void AddOrUpdate(TObject item)
        {
            if (item == null)
            {
                // A null item is ignored and does not start the timer.
                return;
            }

            if (!CleanUpTimer.IsEnabled)
            {
                CleanUpTimer.Start();
            }

            // The implicit conversion to CacheObject stamps the entry with the current UTC time.
            _dictionnary.Add(item.UniqueId, item);
        }

        public void Remove(TObject item)
        {
            // Removal goes by the item's UniqueId, so any instance carrying the same id removes
            // the cached entry.
            _dictionnary.Remove(item.UniqueId);
        }

        public System.Collections.Generic.ICollection<CacheObject<TObject>> Values
        {
            get { return _dictionnary.Values; }
        }

        public bool ContainsKey(Guid key)
        {
            return _dictionnary.ContainsKey(key);
        }
    }
}
