/*
 * Groups file uploads so they can be watched as one unit and undone. Each ProcessFile records the
 * path as outstanding in a DelegatePostProcess, which receives the processor's callbacks. That
 * object stores returned ids on the Upload record, forwards each call to an optional inner
 * post-process, and on completion hands the record to FinishOne. FinishOne keeps the record for
 * Revert and raises Uploaded; once Close has been called and nothing is outstanding, it raises
 * Completed. Revert cancels pending work and deletes finished uploads, either at once or when the
 * processor goes idle. Shared collections are guarded by reader-writer locks with a one-second
 * timeout.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Threading;

namespace Infrastructure.Image
{
    public class UploadTransaction : IUploadTransaction
    {
        /// <summary>
        /// Wraps the caller's post-process and keeps one Upload per outstanding path, keyed by the
        /// path string exactly as it was passed in.
        /// </summary>
        private class DelegatePostProcess : IImageFilePostProcess
        {
            private readonly IImageFilePostProcess _inner;
            private readonly UploadTransaction _transaction;

            public bool Completed
            {
                get
                {
                    return Remaining == 0;
                }
            }

            /// <summary>
            /// If the read lock isn't obtained within LockTimeout, the count reads as 0.
            /// </summary>
            public int Remaining
            {
                get
                {
                    int count = 0;
                    if (_outstandingLock.TryEnterReadLock(LockTimeout))
                    {
                        count = _outstanding.Count;
                        _outstandingLock.ExitReadLock();
                    }
                    return count;
                }
            }

            private readonly Dictionary<string, Upload> _outstanding = new Dictionary<string, Upload>();
            private readonly ReaderWriterLockSlim _outstandingLock = new ReaderWriterLockSlim();

            public DelegatePostProcess(UploadTransaction transaction, IImageFilePostProcess inner)
            {
                _inner = inner;
                _transaction = transaction;
            }

            /// <summary>
            /// Tracking a path that is already outstanding replaces its record. So two ProcessFile
            /// calls with one path leave a single entry, and the second UploadCompleted for that
            /// path finds nothing and is not forwarded.
            /// </summary>
            public void Track(string path)
            {
                if (_outstandingLock.TryEnterWriteLock(LockTimeout))
                {
                    _outstanding[path] = new Upload { Path = path };
                    _outstandingLock.ExitWriteLock();
                }
            }

            /// <summary>
            /// Snapshots and clears the keys under the write lock, then calls act outside it, so
            /// act can call back into this object without re-entering the held lock.
            /// </summary>
            public void RemoveAllOutstanding(Action<string> act)
            {
                string[] removals = null;

                if (_outstandingLock.TryEnterWriteLock(LockTimeout))
                {
                    removals = new string[_outstanding.Count];
                    _outstanding.Keys.CopyTo(removals, 0);
                    _outstanding.Clear();

                    _outstandingLock.ExitWriteLock();
                }

                if (removals != null)
                    foreach (var path in removals)
                        act(path);
            }

            /// <summary>
            /// Unlike RemoveAllOutstanding, this runs act while the read lock is held, and the
            /// entries stay in place.
            /// </summary>
            public void ForAllOutstanding(Action<string> act)
            {
                if (_outstandingLock.TryEnterReadLock(LockTimeout))
                {
                    foreach (var path in _outstanding.Keys)
                        act(path);

                    _outstandingLock.ExitReadLock();
                }
            }

            /// <summary>
            /// Removes and returns the record, or returns null when the path isn't outstanding or
            /// the lock times out.
            /// </summary>
            private Upload Pull(string path)
            {
                Upload pulled = null;

                if (_outstandingLock.TryEnterWriteLock(LockTimeout))
                {
                    //found
                    if (_outstanding.ContainsKey(path))
                    {
                        pulled = _outstanding[path];
                        _outstanding.Remove(path);
                    }

                    _outstandingLock.ExitWriteLock();
                }

                return pulled;
            }

            /// <summary>
            /// Changes fields of the stored Upload rather than the dictionary itself, so a read
            /// lock is enough.
            /// </summary>
            private void Update(string path, Action<Upload> act)
            {
                if (_outstandingLock.TryEnterReadLock(LockTimeout))
                {
                    //found
                    if (_outstanding.ContainsKey(path))
                    {
                        var matching = _outstanding[path];
                        act(matching);
                    }

                    _outstandingLock.ExitReadLock();
                }
            }

            private void ChainToInner(Action<IImageFilePostProcess> act)
            {
                if (_inner != null)
                    act(_inner);
            }

            public void ThumbnailUploaded(string path, Guid thumbnailId)
            {
                Update(path, o => o.ThumbnailId = thumbnailId);
                ChainToInner(i => i.ThumbnailUploaded(path, thumbnailId));
            }

            public void ImageUploaded(string path, Guid imageId)
            {
                Update(path, o => o.ImageId = imageId);
                ChainToInner(i => i.ImageUploaded(path, imageId));
            }

            /// <summary>
            /// Only a tracked path reaches FinishOne and the inner post-process; completions for
            /// unknown or already pulled paths are dropped. Pulling first means Remaining already
            /// excludes this path when FinishOne tests for completion.
            /// </summary>
            public void UploadCompleted(string filepath)
            {
                var matching = Pull(filepath);
                if (matching != null)
                {
                    _transaction.FinishOne(matching);
                    ChainToInner(i => i.UploadCompleted(filepath));
                }
            }
        }

        public event Action<Upload> Uploaded;

        public event Action Completed;

        public event Action<Upload> Removed;

        public event Action<string> Cancelled;

        public event Action Reverted;

        public Guid Id { get; private set; }

        public bool Complete
        {
            get
            {
                return _closed && _postProcess.Completed;
            }
        }

        private readonly DelegatePostProcess _postProcess;
        private readonly IImageFileProcessor _processor;

        private bool _closed;
        private readonly ReaderWriterLockSlim _closedLock = new ReaderWriterLockSlim();

        /// <summary>
        /// Finished uploads are kept here so Revert can delete them.
        /// </summary>
        private readonly List<Upload> _uploads = new List<Upload>();
        private readonly ReaderWriterLockSlim _uploadsLock = new ReaderWriterLockSlim();

        /// <summary>
        /// When a lock wait runs past this limit, the guarded step is skipped.
        /// </summary>
        private const int LockTimeout = 1000; //ms

        #region constructor
        public UploadTransaction(IImageFileProcessor processor, IImageFilePostProcess postProcess)
        {
            Id = Guid.NewGuid();
            _postProcess = new DelegatePostProcess(this, postProcess);
            _processor = processor;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// The path is tracked before it is queued, so the record exists when the processor reports
        /// on it; no callbacks are passed because results arrive through _postProcess.
        /// </summary>
        public void ProcessFile(string path)
        {
            _postProcess.Track(path);
            _processor.ProcessFile(path, _postProcess, null, null);
        }

        public void ProcessFile(string path, ImageFormat format)
        {
            _postProcess.Track(path);
            _processor.ProcessFile(path, _postProcess, format, null, null);
        }

        /// <summary>
        /// Clears the closed flag, so Completed waits for a later Close.
        /// </summary>
        public void Open()
        {            
            Closed = false;
        }

        /// <summary>
        /// Completed fires here when everything finished before Close; otherwise FinishOne raises
        /// it when the last tracked path completes. Example: with two files and one done at Close,
        /// Remaining is 1 and nothing fires, and the second completion raises Completed.
        /// </summary>
        public void Close()
        {
            Closed = true;

            if (_postProcess.Remaining == 0 && Completed != null)
                Completed();
        }

        public bool Closed
        {
            get
            {
                bool result = false;

                if (_closedLock.TryEnterReadLock(LockTimeout))
                {
                    result = _closed;
                    _closedLock.ExitReadLock();
                }

                return result;
            }
            private set
            {
                if (_closedLock.TryEnterWriteLock(LockTimeout))
                {
                    _closed = value;
                    _closedLock.ExitWriteLock();
                }
            }
        }

        /// <summary>
        /// When the processor is busy, queued paths are cancelled and cleanup is left to
        /// IdleFromRevert; when it is idle, finished uploads are deleted at once. Reverted is
        /// raised before any deferred cleanup runs.
        /// </summary>
        public void Revert()
        {
            if (_processor.IsIdle == false)
            {
                // Idle is raised for the processor as a whole, so cleanup waits until all work
                // queued on that processor has drained.
                _processor.Idle += IdleFromRevert;
                CancelAllPending();
            }
            else
            {
                RemoveAllCompleted();
            }

            TriggerReverted();
        }

        #endregion

        #region Protected Methods
        /// <summary>
        /// Only the thumbnail id is deleted through the processor; an upload with no ThumbnailId
        /// returns false and raises no Removed.
        /// </summary>
        protected bool Remove(Upload u)
        {
            if (u.ThumbnailId.HasValue)
                return _processor.RemoveFile(u.ThumbnailId.Value);
            return false;
        }

        protected void TriggerRemoved(Upload u)
        {
            if (Removed != null)
                Removed(u);
        }

        protected void TriggerCancelled(String path)
        {
            if (Cancelled != null)
                Cancelled(path);
        }
        
        protected void TriggerReverted()
        {
            if (Reverted != null)
                Reverted();
        }

        /// <summary>
        /// Raises Cancelled for each path still outstanding, deletes finished uploads, then
        /// unsubscribes so that one Revert cleans up only once.
        /// </summary>
        protected void IdleFromRevert()
        {
            _postProcess.RemoveAllOutstanding(TriggerCancelled);
            RemoveAllCompleted();

            _processor.Idle -= IdleFromRevert;
        }

        /// <summary>
        /// Snapshots and clears under the write lock, then deletes outside it, so service calls and
        /// Removed handlers don't run while the lock is held.
        /// </summary>
        protected void RemoveAllCompleted()
        {
            Upload[] removals = null;

            if (_uploadsLock.TryEnterWriteLock(LockTimeout))
            {
                removals = new Upload[_uploads.Count];
                _uploads.CopyTo(removals);
                _uploads.Clear();

                _uploadsLock.ExitWriteLock();
            }

            if (removals != null)
                foreach (var u in removals)
                    if (Remove(u))
                        TriggerRemoved(u);
        }

        protected void CancelAllPending()
        {
            //cannot pass the member method as constructing an anonymous delegate
            _postProcess.ForAllOutstanding(path =>
            {
                this._processor.Cancel(path);
            });
        }

        protected void Remember(Upload u)
        {
            if (_uploadsLock.TryEnterWriteLock(LockTimeout))
            {
                _uploads.Add(u);
                _uploadsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// The upload is stored before Uploaded is raised, so it is already in the set that Revert
        /// deletes.
        /// </summary>
        protected void FinishOne(Upload u)
        {
            Remember(u);

            if (Uploaded != null)
                Uploaded(u);

            // Closed is checked so uploads that finish before Close don't raise Completed early;
            // Close covers that case itself.
            if (Closed && _postProcess.Remaining == 0 && Completed != null)
                Completed();
        }
        #endregion
    }
}
