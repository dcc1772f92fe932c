/*
 * Runs queued work units one at a time on a background task. Add queues a unit unless a queued one
 * Matches it, then Run starts a task if none is running. Each task (SingleUnit) takes the oldest
 * unit and executes it; a true result queues it again, and an exception goes to the unit's
 * OnExecuteFailure. When a task completes, ScheduleNext starts another while work remains;
 * otherwise it clears Running, which raises Idle, and calls Run to catch units added in between.
 * Two reader-writer locks guard the list and the running flag separately, and in Add,
 * NextWorkUnit, HaveWork and Run a lock that is not obtained within LockTimeout skips the guarded
 * step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Infrastructure.Common.Thread;

namespace Infrastructure.Common.AsyncTask
{
    public class AsyncWorkQueue
    {
        /// <summary>
        /// Milliseconds to wait for either lock before giving up.
        /// </summary>
        private const int LockTimeout = 2000;

        public event Action Idle;

        private readonly List<WorkUnit> _workUnits = new List<WorkUnit>();
        private readonly ReaderWriterLockSlim _workUnitsLock = new ReaderWriterLockSlim();

        private readonly ReaderWriterLockSlim _runningLock = new ReaderWriterLockSlim();
        private bool _running;

        private void Run()
        {
            // An empty queue ends here. Only the caller that turns _running from false to true
            // starts a task, so at most one task chain runs at a time.
            if (HaveWork() && _runningLock.TryEnterWriteLock(LockTimeout))
            {
                var start = !_running;
                _running = true;
                _runningLock.ExitWriteLock();

                if (start)
                    SpawnTask();
            }
        }

        private void SpawnTask()
        {
            TaskManager.StartNew(SingleUnit, new TaskParameter(), onCompleteCallback: ScheduleNext);
        }

        private void ScheduleNext(Task t)
        {
            // The chain goes on while units are queued, and _running stays true throughout.
            if (HaveWork())
            {
                SpawnTask();
                return;
            }

            // If a unit arrives after HaveWork returned false but before the flag is cleared, its
            // Add sees Running still true and starts nothing. The Run call after this picks it up.
            Running = false;
            Run();
        }

        public void Add(WorkUnit u)
        {
            if (_workUnitsLock.TryEnterWriteLock(LockTimeout))
            {
                // Matches is called on the new unit against each queued one. The base WorkUnit
                // returns false, so duplicates are kept unless a subclass overrides it.
                if (!_workUnits.Any(u.Matches))
                    _workUnits.Add(u);

                _workUnitsLock.ExitWriteLock();
            }

            Run();
        }

        protected virtual WorkUnit NextWorkUnit()
        {
            WorkUnit nextUnit = null;

            if (_workUnitsLock.TryEnterWriteLock(LockTimeout))
            {
                if (_workUnits.Any())
                {
                    // Units leave in FIFO order, oldest first.
                    nextUnit = _workUnits.First();
                    _workUnits.RemoveAt(0);
                }

                _workUnitsLock.ExitWriteLock();
            }

            return nextUnit;
        }

        private void ActOnNextWorkUnit(Action<WorkUnit> act)
        {
            var u = NextWorkUnit();
            if (u != null)
                act(u);
        }

        private void SingleUnit(TaskParameter taskParameter)
        {
            ActOnNextWorkUnit(u =>
            {
                try
                {
                    // A unit that asks to be repeated goes back to the end of the queue. Its Add
                    // starts nothing while _running is true, so ScheduleNext runs it later.
                    if (u.Execute())
                        Add(u);
                }
                catch (System.Exception e)
                {
                    u.OnExecuteFailure(e);
                }
            });
        }

        public bool Running
        {
            get
            {
                var r = false;

                // A timed-out read reports false.
                if (_runningLock.TryEnterReadLock(LockTimeout))
                {
                    r = _running;
                    _runningLock.ExitReadLock();
                }

                return r;
            }
            // Setting false raises Idle after the write lock is released.
            set
            {
                if (_runningLock.TryEnterWriteLock(LockTimeout))
                {
                    _running = value;
                    _runningLock.ExitWriteLock();

                    if (!value && Idle != null)
                        Idle();
                }
            }
        }

        private bool HaveWork()
        {
            var hasWork = false;

            if (_workUnitsLock.TryEnterReadLock(LockTimeout))
            {
                hasWork = _workUnits.Count > 0;
                _workUnitsLock.ExitReadLock();
            }

            return hasWork;
        }

        /// <summary>
        /// Removes queued units that match pred. A unit already taken by NextWorkUnit is not
        /// affected.
        /// </summary>
        public void Cancel(Func<WorkUnit, bool> pred)
        {
            List<WorkUnit> toRemove = null;

            if (_workUnitsLock.TryEnterReadLock(LockTimeout))
            {
                // The matches are collected under the read lock and removed afterwards under the
                // write lock.
                toRemove = _workUnits.Where(pred).ToList();
                _workUnitsLock.ExitReadLock();
            }

            if (toRemove != null)
            {
                _workUnitsLock.TryEnterWriteLock(LockTimeout);
                foreach (var u in toRemove)
                    _workUnits.Remove(u);
                _workUnitsLock.ExitWriteLock();
            }
        }
    }
}
