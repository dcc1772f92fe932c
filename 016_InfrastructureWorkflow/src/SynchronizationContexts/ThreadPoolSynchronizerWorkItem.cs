/*
 * Holds one posted callback and its state, runs the callback on a worker, and signals a wait
 * handle when it finishes.
 */
using System;
using System.Threading;

namespace Infrastructure.Workflow.SynchronizationContexts
{
    [Serializable]
    public class ThreadPoolSynchronizerWorkItem
    {
        public ThreadPriority Priority { get; set; }
        private readonly object _state;
        private readonly SendOrPostCallback _execution;
        private readonly ManualResetEvent _asyncWaitHandle;
        
        public WaitHandle AsyncWaitHandle { get { return _asyncWaitHandle; } }

        internal ThreadPoolSynchronizerWorkItem(SendOrPostCallback method, object state)   
        {
            _execution = method;
            _state = state;
            // This is only the default; the synchronizer's queueing code replaces it with the
            // pool's priority.
            Priority = ThreadPriority.Normal;

            _asyncWaitHandle = new ManualResetEvent(false);
        }

        internal void CallBack()
        {
            try
            {
                _execution(_state);
            }
            finally
            {
                // Set in finally so that a waiting Send caller is released even when the callback
                // throws.
                _asyncWaitHandle.Set();
            }
        }
    }
}
