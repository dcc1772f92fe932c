/*
 * Manages a set of WorkerThread instances that grows and shrinks and that all serve one
 * ThreadPoolSynchronizer. Initialize starts a manager thread that creates the initial pool. Then,
 * once a second until Close signals it, the manager either trims surplus idle threads when the
 * cleanup delay has passed or tops the pool up when too few threads are free to take work. Pool
 * sizes, stack size and processor count come from the configuration loader through the Guid keys
 * in the public properties, so those must be set before Initialize. Only the manager thread
 * touches the worker list while it runs, and Close stops it before killing the workers.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Infrastructure.Common;
using Unity;
using Infrastructure.Common.Interfaces;
using Infrastructure.Common.Log;
using Infrastructure.Common.Thread;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.Parameter;
namespace Infrastructure.Workflow.SynchronizationContexts
{
    public class WorkerThreadList
    {
        /// <summary>
        /// Static, so the EnableLog flag is shared by every WorkerThreadList instance and rewritten
        /// from configuration on each check.
        /// </summary>
        private static readonly SynchronizationContextLogWriter SynchronizationContextLogWritter = new SynchronizationContextLogWriter("Workflow.Service");

        #region Member variable

        private readonly string _poolName;
        private readonly ThreadPoolSynchronizer _threadPoolSynchronizer;
        private readonly IConfigurationLoader _configurationLoader;
        private readonly List<WorkerThread> _workerThreads = new List<WorkerThread>();
        /// <summary>
        /// Earliest time for the next periodic pool log; MinValue lets the first check log at once.
        /// </summary>
        private DateTime _nextLog = DateTime.MinValue;
        /// <summary>
        /// Hourly throttles for the 50% and 80% thread-limit checks.
        /// </summary>
        private DateTime _nextMinorErrorLog = DateTime.MinValue;
        private DateTime _nextMajorErrorLog = DateTime.MinValue;
        private Thread _managePoolThread;
        private AutoResetEvent _closeEvent;

        /// <summary>
        /// Snapshots behind Count, IdleCount and BlockedCount. Only ValidatePoolSize refreshes
        /// them, so they stay stale through a cleanup round.
        /// </summary>
        private int _lastThreadCount;
        private int _lastIdleThreadCount;
        private int _lastBlockedThreadCount;

        #endregion

        #region Constructor

        public WorkerThreadList(ThreadPoolSynchronizer threadPoolSynchronizer, string poolName, IConfigurationLoader configurationLoader)
        {
            _configurationLoader = configurationLoader;
            // Registers SyncContextMaxThread with the loader's tenant read cycle, passing 1500
            // with it; CheckThreadLimit later reads this key.
            _configurationLoader.AddTenantConfigToReadCycle(new GetConfigurationParam(ConfigurationProperty.SyncContextMaxThread, 1500));
            _threadPoolSynchronizer = threadPoolSynchronizer;
            _poolName = poolName;
        }

        #endregion

        #region Public Method

        /// <summary>
        /// Must run before Close, which uses the event and the thread created here.
        /// </summary>
        public void Initialize()
        {
            _closeEvent = new AutoResetEvent(false);
            _managePoolThread = new Thread(ManagePoolThread);
            _managePoolThread.Start();
        }

        public void Close()
        {
            // Signalled and joined first so the manager loop has stopped before workers are killed
            // and the list is cleared.
            _closeEvent.Set();
            _managePoolThread.Join();
            foreach (var item in _workerThreads)
            {
                item.Kill();
            }
            _workerThreads.Clear();
        }

        #endregion

        #region Public member variable

        public Guid StackSizeParam { get; set; }

        public Guid InitialPoolSizeParam { get; set; }

        public Guid IncrementPoolSizeParam { get; set; }

        public Guid NbProcessorParam { get; set; }

        public bool IsInteractive { get; set; }

        public double ProcessorRatio { get; set; }

        public int Count => _lastThreadCount;

        public int IdleCount => _lastIdleThreadCount;

        public int BlockedCount => _lastBlockedThreadCount;

        #endregion

        #region Private member variable

        private int ThreadCount => _workerThreads.Count();

        private int IdleThread => _workerThreads.Count(i => i.State == WorkerThreadState.Idle);

        private int BlockedThread => _workerThreads.Count(IsBlocked);

        private int UnblockedThread => _workerThreads.Count(t => !IsBlocked(t));

        private static bool IsBlocked(WorkerThread thread)
        {
            // A thread counts as blocked when it is running a callback and its managed ThreadState
            // includes WaitSleepJoin, meaning the callback is waiting, sleeping or joining.
            return thread.IsInExecution && thread.ThreadState.HasFlag(System.Threading.ThreadState.WaitSleepJoin);
        }

        #endregion

        #region Functions

        private void CleanKilledThread()
        {
            // Drops threads that have exited, so counts and size decisions see only live ones.
            _workerThreads.RemoveAll(thread => !thread.IsAlive);
        }

        private void ValidatePoolSize()
        {
            CleanKilledThread();
            RefreshCounter();

            var incrementPoolSize = _configurationLoader.Get<int>(IncrementPoolSizeParam);
            // Unblocked threads are idle or running without waiting. When fewer than the increment
            // remain, a full increment is added; e.g. increment 5 with 3 unblocked grows the pool
            // by 5.
            if (UnblockedThread < incrementPoolSize)
            {
                Increase(incrementPoolSize);
            }

            SynchronizationContextLogWritter.EnableLog = _configurationLoader.Get<bool>(ConfigurationProperty.SynchronizationContextLogActivation);
            // Logs at most every 10 seconds while logging is enabled.
            if (SynchronizationContextLogWritter.EnableLog && DateTime.Now > _nextLog)
            {
                SynchronizationContextLogWritter.Write(String.Format("{0}\tIdleThread = {1}\tBlockedThread = {2}\tThreadCount = {3}\tUnblockedThread = {4}",
                    _poolName, IdleThread, BlockedThread, ThreadCount, UnblockedThread));

                _nextLog = DateTime.Now.AddSeconds(10);
            }

        }

        private void RefreshCounter()
        {
            _lastBlockedThreadCount = BlockedThread;
            _lastIdleThreadCount = IdleThread;
            _lastThreadCount = ThreadCount;
        }

        private void Increase(int nbThreads)
        {
            var stackSize = _configurationLoader.Get<int>(StackSizeParam);

            var nbProcessor = GetNbProcessor();

            var affinity = GetAffinity(nbProcessor);

            try
            {
                for (var i = 0; i < nbThreads; i++)
                {
                    // Each new thread starts at once; all threads in the batch share one stack
                    // size and one affinity.
                    _workerThreads.Add(new WorkerThread(_poolName, _threadPoolSynchronizer, affinity, stackSize));
                }
            }
            catch (Exception e)
            {
                // If creating a thread fails, the threads already added stay in the list and the
                // rest of the batch is not created.
                GlobalContainer.Unity.Resolve<IApplicationLogger>().LogError(e, DataContract.Enum.ErrorCode.ErrorInSynchronizationContextCallBack);
            }

            CheckThreadLimit();

            SynchronizationContextLogWritter.EnableLog = _configurationLoader.Get<bool>(ConfigurationProperty.SynchronizationContextLogActivation);

            if (SynchronizationContextLogWritter.EnableLog)
            {
                SynchronizationContextLogWritter.Write(string.Format("{0}\tIncreasePoolSize({1})", _poolName, nbThreads));
            }
        }

        public int GetAffinity(int nbProcessor)
        {
            return ProcessorAffinity.GetAffinity(IsInteractive, nbProcessor, Environment.ProcessorCount);
        }

        private void CheckThreadLimit()
        {
            var threadCount = ThreadCount;
            var maxThread = _configurationLoader.Get<int>(ConfigurationProperty.SyncContextMaxThread);

            // Checked from the highest threshold down, so only one level applies. With a maximum
            // of 1500 the levels are 1200 and 750 threads, and decimal multiplication keeps the
            // fractions exact.
            if (threadCount > maxThread * 0.8m)
            {
                LogThresholdLimit(0.8m, ref _nextMajorErrorLog, ErrorCode.WorkerThreadMajorThreshold);
            }
            else if (threadCount > maxThread * 0.5m)
            {
                LogThresholdLimit(0.5m, ref _nextMinorErrorLog, ErrorCode.WorkerThreadMinorThreshold);
            }
        }

        private void LogThresholdLimit(decimal percent, ref DateTime nextErrorLog, ErrorCode errorCode)
        {
            // Moves the next allowed time one hour ahead once the previous one has passed.
            if (DateTime.Now > nextErrorLog)
            {
                nextErrorLog = DateTime.Now.AddHours(1);
            }
        }

        private long CleanUp()
        {
            var threadPoolSize = _configurationLoader.Get<int>(InitialPoolSizeParam);
            long nbThreadKilled = 0;
            CleanKilledThread();
            var unblockedThreadCount = UnblockedThread;
            // Trims only the surplus of unblocked threads over the initial size, and only from
            // idle ones; e.g. initial 10 with 14 unblocked but only 2 idle kills 2.
            if (unblockedThreadCount > threadPoolSize)
            {
                var threadIds = new List<int>();

                foreach (var thread in _workerThreads
                    .Where(i => i.State == WorkerThreadState.Idle)
                    .Take(unblockedThreadCount - threadPoolSize).ToList())
                {
                    thread.Kill();
                    threadIds.Add(thread.ManagedThreadId);
                }

                // Killed threads are removed from the list by managed id right away, without
                // waiting for them to exit.
                _workerThreads.RemoveAll(t => threadIds.Contains(t.ManagedThreadId));

                nbThreadKilled = threadIds.Count();
            }
            SynchronizationContextLogWritter.EnableLog = _configurationLoader.Get<bool>(ConfigurationProperty.SynchronizationContextLogActivation);
            if (SynchronizationContextLogWritter.EnableLog)
            {
                SynchronizationContextLogWritter.Write(String.Format("{0}\tClean = {1} threads", _poolName, nbThreadKilled));
            }
            return nbThreadKilled;
        }

        private int GetNbProcessor()
        {
            var nbProcessor = _configurationLoader.Get<int>(NbProcessorParam);

            // Zero means the count is derived from the machine: e.g. 8 processors with ratio 0.5
            // gives 4, while ratio 0.1 truncates to 0 and is raised to 1.
            if (nbProcessor == 0)
            {
                nbProcessor = (int)(Environment.ProcessorCount * ProcessorRatio);
            }
            if (nbProcessor < 1)
            {
                nbProcessor = 1;
            }
            return nbProcessor;
        }

        #endregion

        #region Background task

        private void ManagePoolThread()
        {
            Increase(_configurationLoader.Get<int>(InitialPoolSizeParam));

            var timer = new Stopwatch();
            timer.Start();

            // WaitOne times out after one second and returns false, which runs another round; it
            // returns true once Close sets the event.
            while (!_closeEvent.WaitOne(1000))
            {
                try
                {
                    long nbThreadKilled = 0;

                    // SyncContextCleanupDelay is in seconds, and the timer restarts only after a
                    // cleanup has run.
                    if (timer.ElapsedMilliseconds > _configurationLoader.Get<int>(ConfigurationProperty.SyncContextCleanupDelay) * 1000)
                    {
                        nbThreadKilled = CleanUp();
                        timer.Restart();
                    }
                    // A round that killed threads skips ValidatePoolSize, so both the counter
                    // refresh and any growth wait for the next round.
                    if (nbThreadKilled == 0)
                        ValidatePoolSize();
                }
                catch (Exception e)
                {
                    // Errors are logged and the loop keeps running.
                    GlobalContainer.Unity.Resolve<IApplicationLogger>().LogError(e, DataContract.Enum.ErrorCode.ErrorInSynchronizationContextCallBack);
                }
            }
            timer.Stop();
        }

        #endregion
    }
}
