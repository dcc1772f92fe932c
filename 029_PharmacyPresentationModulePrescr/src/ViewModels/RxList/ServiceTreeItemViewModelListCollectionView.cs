/*
 * Gives a ListCollectionView typed access to ServiceTreeItemViewModel items. It adds a typed
 * indexer, an Add that goes through AddNewItem and CommitNew, and a Clear on the underlying list.
 * The Enumerator adapter exposes IEnumerable<T> by casting each item from the view's non-generic
 * enumerator.
 */
using Pharmacy.Presentation.ViewModel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Data;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels.RxList
{
    class Enumerator<T> : IEnumerator<T>
    {
        IEnumerator _enumerator;
        public Enumerator(IEnumerator enumerator)
        {
            this._enumerator = enumerator;
        }

        #region IEnumerator<T> Members

        public T Current
        {
            // A direct cast, so an item that is not a T throws InvalidCastException while
            // enumerating.
            get { return (T)_enumerator.Current; }
        }
        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // Drops the reference to the wrapped enumerator without disposing it.
            _enumerator = null;
        }

        #endregion

        #region IEnumerator Members

        Object IEnumerator.Current
        {
            get { return Current; }
        }
        public bool MoveNext()
        {
            return _enumerator.MoveNext();
        }

        public void Reset()
        {
            _enumerator.Reset();
        }
        #endregion
    }
    /// <summary>
    /// ListCollectionView avec indexer typé
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class ServiceTreeItemViewModelListCollectionView<T> : ListCollectionView,  IEnumerable<T> where T : ServiceTreeItemViewModel
    {
        public ServiceTreeItemViewModelListCollectionView(IList list)
            : base(list)
        {
        }
        public new T this[int index]
        {
            get
            {
                // Negative indexes and indexes at or past Count both throw before GetItemAt is
                // called.
                if (index < 0)
                {
                    throw new ArgumentOutOfRangeException("index");
                }

                if (Count <= index)
                {
                    throw new ArgumentOutOfRangeException("index");
                }

                // Because of the as cast, an item of another type yields null instead of throwing.
                return GetItemAt(index) as T;
            }
        }




        public void Add(T item)
        {
            // CommitNew follows AddNewItem so the item is added and committed in a single call.
            AddNewItem(item);
            CommitNew();
        }
        /// <summary>
        /// Hides the base member and clears the source list the view was built on.
        /// </summary>
        public new void Clear()
        {
            (SourceCollection as IList).Clear();
        }

        /// <summary>
        /// Wraps the view's non-generic enumerator so that typed enumeration yields T.
        /// </summary>
        IEnumerator<T> IEnumerable<T>.GetEnumerator() { return new Enumerator<T>(GetEnumerator()); }
    }
}
