using Infrastructure.Common.Interfaces;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Parameter;
using System;
using System.Collections.Concurrent;
using System.Security.Permissions;
using System.Threading;

namespace Infrastructure.Workflow.SynchronizationContexts
{
    /// <summary>
    /// SynchronizationContext that queues posted callbacks and runs them on its own worker threads.
    /// Subclasses must set ThreadPriority and the ThreadList settings, then call
    /// InitializeThreadPool.
    /// </summary>
    [SecurityPermission(SecurityAction.Demand, ControlThread = true)]
    public class ThreadPoolSynchronizer : SynchronizationContext, IDisposable, ISynchronizationContext
	{
		protected readonly IConfigurationLoader ConfigurationLoader;
        private readonly ConcurrentQueue<ThreadPoolSynchronizerWorkItem> _workItemQueue;
        protected ThreadPriority ThreadPriority; 
        protected Semaphore ItemAdded { get; set; }
        protected readonly WorkerThreadList ThreadList;

        /// <summary>
        /// Initializes a new instance of the <see cref="ThreadPoolSynchronizer"/> class.
        /// </summary>
		public ThreadPoolSynchronizer(string poolName, IConfigurationLoader configurationLoader)
		{
			ConfigurationLoader = configurationLoader;

			// The cleanup delay defaults to 14400, and a call stack limit of 0 is passed to the
			// worker threads as their stack size setting.
			ConfigurationLoader.AddTenantConfigToReadCycle(new GetConfigurationParam(ConfigurationProperty.SynchronizationContextLogActivation, false),
														   new GetConfigurationParam(ConfigurationProperty.SyncContextCleanupDelay, 14400),
	                                                       new GetConfigurationParam(ConfigurationProperty.SyncContextCallStackLimit, 0));
            
            ThreadList = new WorkerThreadList(this, poolName, configurationLoader){ StackSizeParam = ConfigurationProperty.SyncContextCallStackLimit};
            ThreadPriority = ThreadPriority.Normal;
            // Counts items queued but not yet taken, so each Release wakes one waiting worker.
            ItemAdded = new Semaphore(0, int.MaxValue);
            _workItemQueue = new ConcurrentQueue<ThreadPoolSynchronizerWorkItem>();
        }

        protected void InitializeThreadPool()
        {
            ThreadList.Initialize();
        }

        /// <summary>
        /// When overridden in a derived class, dispatches an asynchronous message to a synchronization context.
        /// </summary>
        /// <param name="method">The <see cref="T:System.Threading.SendOrPostCallback"/> delegate to call.</param>
        /// <param name="state">The object passed to the delegate.</param>
        public override void Post(SendOrPostCallback method, object state)
        {
            QueueNewWorkItem(method, state);
        }

        /// <summary>
        /// When overridden in a derived class, dispatches a synchronous message to a synchronization context.
        /// </summary>
        /// <param name="method">The <see cref="T:System.Threading.SendOrPostCallback"/> delegate to call.</param>
        /// <param name="state">The object passed to the delegate.</param>
        public override void Send(SendOrPostCallback method, object state)
        {
            // A Send made from one of this pool's own threads runs inline. Queuing it and waiting
            // instead could deadlock if every worker were busy waiting.
            if(Current == this)
            {
                method(state);
                return;
            }

            // Blocks until the item's CallBack finishes, because the handle is set in a finally
            // block. If the pool is closed before the item runs, this wait never returns.
            QueueNewWorkItem(method, state).AsyncWaitHandle.WaitOne();
        }

        private ThreadPoolSynchronizerWorkItem QueueNewWorkItem(SendOrPostCallback method, object state)
        {
            // Each item takes the pool's current priority when it is queued.
            var newWorkItem = new ThreadPoolSynchronizerWorkItem(method, state){ Priority = ThreadPriority };

            _workItemQueue.Enqueue(newWorkItem);

            // After Close, the item is still queued but no worker is signaled to take it.
            if(!ItemAdded.SafeWaitHandle.IsClosed)
            {
                ItemAdded.Release();
            }

            return newWorkItem;
        }

        /// <summary>
        /// Called by a ThreadWrapper instance to try to get the next available work item.
        /// Item can be available or not for processing.
        /// </summary>
        /// <returns>The work item.</returns>
        private ThreadPoolSynchronizerWorkItem GetNextItemNoWait()
        {
            ThreadPoolSynchronizerWorkItem nextItem;
            _workItemQueue.TryDequeue(out nextItem);
            return nextItem;
        }

        /// <summary>
        /// Returns null when killEvent fires, which tells the worker thread to stop. It can also
        /// return null after a wake-up if another thread already took the item.
        /// </summary>
        internal ThreadPoolSynchronizerWorkItem GetNext(AutoResetEvent killEvent)
        {
            //Try to get the next available task.
            var nextItem = GetNextItemNoWait();

            //Got task
            if(nextItem != null)
            {
                return nextItem;
            }

            //wait for the item on the queue added semaphore
            WaitHandle[] handles = new WaitHandle[] { ItemAdded, killEvent };
            // Index 0 is ItemAdded and index 1 is killEvent. When both are signaled, WaitAny
            // reports the lowest index, so pending work wins over the kill request.
            var index = WaitHandle.WaitAny(handles);
            if(index == 1)
            {
                return null;
            }

            return GetNextItemNoWait();
        }

        public void Dispose()
        {
            Close();
        }

        /// <summary>
        /// Safe to call more than once: a closed semaphore is the marker that the pool is already
        /// shut down.
        /// </summary>
        public void Close()
        {
            if(ItemAdded.SafeWaitHandle.IsClosed)
            {
                return;
            }

            ItemAdded.Close();

            ThreadList.Close();
        }

        /// <summary>
        /// Returns the same instance instead of a copy, so every captured context posts to this one
        /// shared queue and pool.
        /// </summary>
        public override SynchronizationContext CreateCopy()
        {
            return this;
        }

        public int ThreadCount
        {
            get { return ThreadList.Count; }
        }

        public int IdleThreadCount
        {
            get { return ThreadList.IdleCount; }
        }

        public int BlockedThreadCount
        {
            get { return ThreadList.BlockedCount; }
        }
	}
}
