/*
 * Extends ObservableCollection so that change notifications are raised on a subscriber's UI
 * dispatcher and can be held back during bulk edits. DeferRefresh returns a disposable that counts
 * nested batches, and while that count is above zero OnCollectionChanged drops events. When the
 * outermost batch ends, a single Reset is raised if the contents differ from the snapshot taken at
 * its start. AddRange, RemoveRange and Sort each run inside such a batch.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using Microsoft.Practices.Prism;
using System.Windows.Threading;

namespace Pharmacy.Presentation.Helpers
{
    public class ObservableConcurrentCollection<T> : ObservableCollection<T>
    {
        public ObservableConcurrentCollection() { }

        public ObservableConcurrentCollection(IEnumerable<T> collection) : base(collection) { }

        public ObservableConcurrentCollection(List<T> list) : base(list) { }

        /// <summary>
        /// Redeclared so this class can read its own handler list and pick a dispatcher from it.
        /// </summary>
        public override event NotifyCollectionChangedEventHandler CollectionChanged;
        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (Interlocked.Read(ref _refreshCount) > 0)
            {
                return;
            }

            NotifyCollectionChangedEventHandler collectionChangedHandler = this.CollectionChanged;
            if (collectionChangedHandler != null)
            {
                // Uses the dispatcher of the first subscriber whose target is a DispatcherObject,
                // such as a WPF control, and runs every subscriber there at Background priority.
                collectionChangedHandler.GetInvocationList()
                    .Cast<NotifyCollectionChangedEventHandler>()
                    .Select(nh => new { nh, dpo = nh.Target as DispatcherObject })
                    .Where(a => a.dpo != null)
                    .Select(a => a.dpo.Dispatcher).FirstOrDefault()
                    .RunInUiThread(() => InvokeCollectionChanged(collectionChangedHandler, e), DispatcherPriority.Background);
            }
        }

        private void InvokeCollectionChanged(NotifyCollectionChangedEventHandler collectionChangedHandler, NotifyCollectionChangedEventArgs e)
        {
            // Each handler is called in turn with this collection as sender.
            foreach (NotifyCollectionChangedEventHandler nh in collectionChangedHandler.GetInvocationList())
            {
                nh(this, e);
            }
        }

        private class DeferRefreshDisposable : IDisposable
        {
            private readonly ObservableConcurrentCollection<T> _parent;

            public DeferRefreshDisposable(ObservableConcurrentCollection<T> parent)
            {
                _parent = parent;
                if (_parent != null)
                {
                    // Only the outermost batch takes a snapshot; nested batches just raise the
                    // count.
                    if (Interlocked.Increment(ref _parent._refreshCount) == 1)
                    {
                        _parent._deferRefreshSnapshot = _parent.ToList();
                    }
                }
            }

            public void Dispose()
            {
                if (_parent != null)
                {
                    if (Interlocked.Decrement(ref _parent._refreshCount) == 0)
                    {
                        // Uses the default equality of T, so a batch that adds and then removes
                        // the same item raises nothing.
                        bool areEquals = _parent.SequenceEqual(_parent._deferRefreshSnapshot);
                        if (!areEquals)
                        {
                            _parent.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                        }
                        _parent._deferRefreshSnapshot = null;
                    }
                }
            }
        }

        /// <summary>
        /// Contents at the start of the outermost deferred batch; null outside a batch.
        /// </summary>
        IList<T> _deferRefreshSnapshot;
        /// <summary>
        /// Depth of nested DeferRefresh calls, always read and changed through Interlocked.
        /// </summary>
        long _refreshCount;

        public IDisposable DeferRefresh()
        {
            return new DeferRefreshDisposable(this);
        }

        public ObservableConcurrentCollection<T> TryCopyCollection()
        {
            //if copying throws InvalidOperationException (collection modified meanwhile),
            //wait 10 ms and try again, up to 6 attempts in total
            for (int i = 0; i <= 5; i++)
            {
                try
                {
                    return new ObservableConcurrentCollection<T>(this);
                }
                catch (InvalidOperationException)
                {
                    Thread.Sleep(10);
                    continue;
                }
            }
            // Falls back to an empty collection when every attempt hit a concurrent change.
            return new ObservableConcurrentCollection<T>();
        }

        public void AddRange(IEnumerable<T> items)
        {
            using (DeferRefresh())
            {
                if (items != null)
                {
                    CollectionExtensions.AddRange(this, items);
                }
            }
        }

        public void RemoveRange(IEnumerable<T> items)
        {
            using (DeferRefresh())
            {
                if (items != null)
                {
                    foreach (T item in items)
                    {
                        // Remove takes out only the first equal item; items not present are
                        // ignored.
                        this.Remove(item);
                    }
                }
            }
        }

        /// <summary>
        /// Sort the items of the collection in ascending order.
        /// </summary>
        /// <param name="comparer">The comparer for the sort. If not supplied, the default comparer is used.</param>
        public void Sort(IComparer<T> comparer = null)
        {
            using (DeferRefresh())
            {
                SortInternal(comparer);
            }
        }

        /// <summary>
        /// Returns true only when the order changed, and a null comparer uses the default comparer
        /// of T. Clearing and re-adding inside the caller's deferred batch yields one Reset instead
        /// of one event per item.
        /// </summary>
        private bool SortInternal(IComparer<T> comparer)
        {
            List<T> sortedCopy = this.ToList<T>();
            sortedCopy.Sort(comparer);

            var query = this.SequenceEqual(sortedCopy);
            if (!query)
            {
                this.ClearItems();
                CollectionExtensions.AddRange(this, sortedCopy);
                return true;
            }

            return false;
        }
    }
}
