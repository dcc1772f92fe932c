/*
 * Runs queued actions one at a time on a background task started through TaskManager, keeping only
 * the most recent pending action. Enqueue replaces whatever is waiting and calls ForceDequeue.
 * ForceDequeue starts a runner unless one is already marked as processing. The runner pulls
 * actions through Dequeue until the queue is empty, then clears the flag.
 */
using Infrastructure.Common;
using Infrastructure.Common.Thread;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Infrastructure.Workflow.Client
{
    public class WorkflowQueueManager
    {
        private readonly Queue<Action> _queue = new Queue<Action>();
        /// <summary>
        /// Set by ForceDequeue when it starts a runner; cleared by Dequeue on an empty queue or by
        /// the task's exception handler.
        /// </summary>
        private bool _processing;
        private readonly Action<Exception> _exceptionCallback;

        public WorkflowQueueManager(Action<Exception> exceptionCallback)
        {
            _exceptionCallback = exceptionCallback;
        }

        public bool IsEmpty
        {
            get
            {
                lock (_queue)
                {
                    return _queue.Count == 0;
                }
            }
        }

        public void ForceDequeue() 
        {
            if (!_processing)
            {
                _processing = true;

                TaskManager.StartNew(
                    p => RunActions(),
                    new TaskParameter(),
                    null,
                    TaskCreationOptions.None,
                    null,
                    exception =>
                    {
                        // Clearing the flag lets a later ForceDequeue start a new runner after a
                        // task-level failure.
                        _processing = false;
                        if (_exceptionCallback != null)
                        {
                            _exceptionCallback(exception);
                        }
                    });
            }
        }

        /// <summary>
        /// Remplace les actions en attente par l'action donnée et lance le traitement.
        /// </summary>
        /// <param name="action"></param>
        public void Enqueue(Action action)
        {
            lock (_queue)
            {
                // Example: if A is running and B then C are enqueued, B is dropped, so C runs
                // next.
                _queue.Clear();
                _queue.Enqueue(action);
                ForceDequeue();
            }
        }

        private Action Dequeue()
        {
            lock (_queue)
            {
                if (_queue.Count > 0)
                {
                    return _queue.Dequeue();
                }

                // This is reset under the same lock Enqueue holds, so an action enqueued
                // afterwards starts a fresh runner.
                _processing = false;
                return null;
            }
        }

        private void RunActions()
        {
            Action action;

            while ((action = Dequeue()) != null)
            {
                // A failing action is reported and the loop moves on to the next one.
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    if (_exceptionCallback != null)
                    {
                        _exceptionCallback(ex);
                    }
                }
            }
        }
    }
}
