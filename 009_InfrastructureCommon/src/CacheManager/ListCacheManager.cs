/*
 * Caches one whole list as a single set. Each AddRange or AssignCollection restarts the cleanup
 * interval, and the next tick empties the entire list, leaving the timer stopped until the next
 * load. TimeOut and per-item ages play no part. Loads, reads and cleanup lock on the instance, and
 * List hands out copies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;
using Infrastructure.DataContract;

namespace Infrastructure.Common.CacheManager {
    public class ListCacheManager<TObject> : CacheManager where TObject : DataContractBase {
        private readonly List<TObject> _list;

        public ListCacheManager(string sectionName, Dispatcher dispatcher)
            : base(sectionName, dispatcher) {
            _list = new List<TObject>();
        }

        public void AddRange(IEnumerable<TObject> collection) {
			lock (this)
			{
				// Stopping and restarting resets the interval, so the countdown to the next wipe
				// begins at this call.
				CleanUpTimer.Stop();
				_list.AddRange(collection);
				CleanUpTimer.Start();
			}
        }

		public void AssignCollection(IEnumerable<TObject> collection)
		{
			lock (this)
			{
				CleanUpTimer.Stop();
				_list.Clear();
				_list.AddRange(collection);
				CleanUpTimer.Start();
			}
		}

        public IList<TObject> List
        {
            // A copy is returned, so callers can enumerate it without holding the lock while the
            // cache changes.
            get { lock (this) { return new List<TObject>(_list); } }
        }

        protected override void CleanUp(object sender, EventArgs eventArgs)
        {
            lock (this)
            {
                CleanUpTimer.Stop();

                if (!_list.Any())
                {
                    return;
                }

                // The timer is not restarted here, so no further tick occurs until a load starts
                // it again.
                _list.Clear();
            }
        }

        public override bool Any()
        {
            return _list.Any();
        }

        public override void Clear()
        {
            CleanUpTimer.Stop();
            _list.Clear();
        }

    }

    // ReSharper disable once UnusedTypeParameter
    // Est utilisé dans les classes dérivées.
    public class ListCacheManager<TObject, TEnum> : ListCacheManager<TObject>  where TObject : DataContractBase {
        protected TEnum EnumUnused;

        public ListCacheManager(string sectionName, Dispatcher dispatcher) : base(sectionName, dispatcher) {
        }
    }
}
