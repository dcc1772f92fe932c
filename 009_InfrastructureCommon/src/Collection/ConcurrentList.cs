using System.Collections;
using System.Collections.Generic;
using System.Threading;

namespace Infrastructure.Common.Collection
{
    /// <summary>
    /// A list that many threads may read and change: writes take the write lock, reads the read lock,
    /// and an enumeration holds the read lock until it is disposed.
    /// </summary>
    public class ConcurrentList<T> : IList<T>
    {
        private readonly List<T> _inner;
        private readonly ReaderWriterLockSlim _lock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

        public ConcurrentList()
        {
            _inner = new List<T>();
        }

        public ConcurrentList(IEnumerable<T> collection)
        {
            _inner = new List<T>(collection);
        }

        #region Implementation of IList<T>

        public T this[int index]
        {
            get { return Read(() => _inner[index]); }
            set { Write(() => _inner[index] = value); }
        }

        public int Count
        {
            get { return Read(() => _inner.Count); }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public void Add(T item)
        {
            Write(() => _inner.Add(item));
        }

        public void AddRange(IEnumerable<T> items)
        {
            Write(() => _inner.AddRange(items));
        }

        public void Clear()
        {
            Write(() => _inner.Clear());
        }

        public bool Contains(T item)
        {
            return Read(() => _inner.Contains(item));
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            Read(() => { _inner.CopyTo(array, arrayIndex); return true; });
        }

        public int IndexOf(T item)
        {
            return Read(() => _inner.IndexOf(item));
        }

        public void Insert(int index, T item)
        {
            Write(() => _inner.Insert(index, item));
        }

        public bool Remove(T item)
        {
            var removed = false;
            Write(() => removed = _inner.Remove(item));
            return removed;
        }

        public void RemoveAt(int index)
        {
            Write(() => _inner.RemoveAt(index));
        }

        public IEnumerator<T> GetEnumerator()
        {
            return new ConcurrentEnumerator<T>(_inner, _lock);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        private TResult Read<TResult>(System.Func<TResult> read)
        {
            _lock.EnterReadLock();
            try
            {
                return read();
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }

        private void Write(System.Action write)
        {
            _lock.EnterWriteLock();
            try
            {
                write();
            }
            finally
            {
                _lock.ExitWriteLock();
            }
        }
    }
}
