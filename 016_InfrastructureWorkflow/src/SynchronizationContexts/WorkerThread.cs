/*
 * Runs one dedicated background thread that takes work items from a ThreadPoolSynchronizer and
 * runs their callbacks until killed. The constructor starts the thread at once. Run installs the
 * synchronizer as the thread's SynchronizationContext, sets the OS thread's processor mask, then
 * loops on GetNext, which receives the kill event. State switches to Execution around each
 * callback and back to Idle afterwards, and the owning pool reads it together with ThreadState to
 * tell idle, running and waiting threads apart. Kill raises the end flag and signals the event so
 * the loop can exit.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using Infrastructure.Common;
using Unity;
using Infrastructure.Common.Thread;
using Infrastructure.DataContract.Interface;
namespace Infrastructure.Workflow.SynchronizationContexts
{
    internal class WorkerThread
    {
        /// <summary>
        /// Native id of the calling OS thread, used to find its ProcessThread entry.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern int GetCurrentThreadId();

        private readonly ThreadPoolSynchronizer _currentThreadPoolSynchronizerContext;
        private readonly Thread _threadObj;
        private readonly AutoResetEvent _killEvent;
        /// <summary>
        /// Written by the worker thread and by Kill, and read by other threads without taking the
        /// lock.
        /// </summary>
        private WorkerThreadState _state;
        private readonly int _processorAffinity;
        private readonly object _lock = new object();
        /// <summary>
        /// Accessed only through EndLoop, which takes _lock.
        /// </summary>
        private bool _endLoop;

        internal WorkerThread(string poolName, ThreadPoolSynchronizer context, int affinity, int maxCallStack)
        {
            _currentThreadPoolSynchronizerContext = context;
            _processorAffinity = affinity;
            _endLoop = false;
            _killEvent = new AutoResetEvent(false);

            // The second argument is the maximum stack size in bytes for the new thread.
            _threadObj = new Thread(Run, maxCallStack)
            {
                IsBackground = true
            };
            // ManagedThreadId is already assigned once the Thread object exists, before Start.
            _threadObj.Name = poolName + " " + ManagedThreadId;

            _state = WorkerThreadState.Idle;
            _threadObj.Start();
        }

        private bool EndLoop
        {
            get
            {
                lock (_lock)
                {
                    return _endLoop;
                }
            }
            set
            {
                lock (_lock)
                {
                    _endLoop = value;
                }
            }
        }

        private ProcessThread CurrentThread
        {
            get
            {
                var id = GetCurrentThreadId();
                // Single throws if no process thread, or more than one, matches the native id.
                return Process.GetCurrentProcess().Threads.Cast<ProcessThread>().Where(th => th.Id == id).Single();
            }
        }

        public bool IsInExecution
        {
            get
            {
                return _state == WorkerThreadState.Execution;
            }
        }

        public WorkerThreadState State
        {
            get
            {
                return _state;
            }
        }

        public int ManagedThreadId
        {
            get
            {
                return _threadObj.ManagedThreadId;
            }
        }

        public System.Threading.ThreadState ThreadState
        {
            get
            {
                return _threadObj.ThreadState;
            }
        }

        public bool IsAlive
        {
            get
            {
                return _threadObj.IsAlive;
            }
        }

        private void Run()
        {
            SynchronizationContext.SetSynchronizationContext(_currentThreadPoolSynchronizerContext);

            try
            {
                // Tells the runtime that this managed thread depends on its OS thread identity,
                // which the processor affinity set on the next line is bound to.
                Thread.BeginThreadAffinity();
                CurrentThread.ProcessorAffinity = new IntPtr(_processorAffinity);

                while (!EndLoop)
                {
                    try
                    {
                        // _killEvent is passed in so that Kill can signal this call; a null item
                        // means there is nothing to run this round.
                        var item = _currentThreadPoolSynchronizerContext.GetNext(_killEvent);
                        if (item != null)
                        {
                            _state = WorkerThreadState.Execution;

                            // The callback runs at the item's priority, then the thread drops back
                            // to Normal.
                            Thread.CurrentThread.Priority = item.Priority;

                            item.CallBack();

                            Thread.CurrentThread.Priority = ThreadPriority.Normal;

                            _state = WorkerThreadState.Idle;
                        }
                    }
                    catch (Exception e)
                    {
                        // ObjectDisposedException is dropped silently; any other exception is
                        // logged and the loop continues.
                        if (!(e is ObjectDisposedException))
                        {
                            GlobalContainer.Unity.Resolve<IApplicationLogger>().LogError(e, DataContract.Enum.ErrorCode.ErrorInSynchronizationContextCallBack);
                        }
                    }
                    finally
                    {
                        // Runs after every iteration, so even after Kill sets the state to Kill,
                        // the state returns to Idle until the loop sees EndLoop.
                        _state = WorkerThreadState.Idle;
                    }
                }
            }
            finally
            {
                // Resets the processor mask on the way out, before releasing thread affinity.
                CurrentThread.ProcessorAffinity = new IntPtr(65535);
                Thread.EndThreadAffinity();
            }
        }

        public void Kill()
        {
            // A thread that has already ended needs no signal.
            if (!_threadObj.IsAlive)
                return;

            // EndLoop is set before the event, so the loop condition already sees it when the
            // thread wakes.
            EndLoop = true;
            _state = WorkerThreadState.Kill;
            _killEvent.Set();
        }
    }
}
