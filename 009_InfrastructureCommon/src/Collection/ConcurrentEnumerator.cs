/*
 * Enumerates a sequence while holding a read lock on a shared ReaderWriterLockSlim, which keeps
 * writers that use the write lock out until the enumerator is disposed. The lock is taken in the
 * constructor and released only in Dispose.
 */
using System.Collections.Generic;
using System.Threading;

namespace Infrastructure.Common.Collection
{
    public class ConcurrentEnumerator<T> : IEnumerator<T>
    {
        private readonly IEnumerator<T> _inner;
        private readonly ReaderWriterLockSlim _lock;

        public ConcurrentEnumerator(IEnumerable<T> inner, ReaderWriterLockSlim @lock)
        {
            _lock = @lock;
            // The lock is entered before the inner enumerator is created, so the sequence is
            // already protected when enumeration starts.
            _lock.EnterReadLock();
            _inner = inner.GetEnumerator();
        }

        #region Implementation of IEnumerator

        public bool MoveNext()
        {
            return _inner.MoveNext();
        }

        public void Reset()
        {
            _inner.Reset();
        }

        #endregion Implementation of IEnumerator

        #region Implementation of IDisposable

        public void Dispose()
        {
            // ReaderWriterLockSlim requires the thread that exits a read lock to be the one that
            // entered it, so dispose on the creating thread.
            _lock.ExitReadLock();
        }

        #endregion Implementation of IDisposable

        #region Implementation of IEnumerator<out T>

        public T Current
        {
            get { return _inner.Current; }
        }

        #endregion Implementation of IEnumerator<out T>

        #region Implementation of IEnumerator

        object System.Collections.IEnumerator.Current
        {
            get { return _inner.Current; }
        }
        #endregion
    }
}
