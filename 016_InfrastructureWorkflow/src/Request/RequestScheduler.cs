/*
 * Runs requests one at a time per queue key, holding the queues in a static dictionary shared by
 * all schedulers of the same TResult. Enqueue starts a background worker only when the queue was
 * idle. The worker drains the queue, marks it idle, and reports each outcome through the request's
 * result callback. Old idle queues are purged afterwards.
 */
using System;
using System.Linq;
using System.Threading;
using Infrastructure.Common;
using Infrastructure.Common.Collection;
using Infrastructure.Common.Enums;
using Infrastructure.Common.Thread;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Request
{
    public class RequestScheduler<TResult>: IRequestScheduler<TResult>
    {
        private readonly Lazy<IApplicationLogger> _applicationLogger;
        private IApplicationLogger ApplicationLogger
        {
            get
            {
                return _applicationLogger.Value; 
            }
        }

        public RequestScheduler(Func<IApplicationLogger> applicationLogger)
        {
            // The logger factory is called only on the first use of ApplicationLogger.
            _applicationLogger = new Lazy<IApplicationLogger>(applicationLogger);
        }

        /// <summary>
        /// Static in a generic class, so each TResult has its own dictionary; it is also the lock
        /// for every queue state change.
        /// </summary>
        protected static readonly RequestDictionary<RequestBase<TResult>> Requests = new RequestDictionary<RequestBase<TResult>>();
        
        protected RequestQueue<RequestBase<TResult>> Initialize(string queueKey)
        {
            lock (Requests)
            {
                // Creates the queue on a key's first use; both paths stamp LastAccessed so a purge
                // does not drop it soon after.
                if (!Requests.Keys.Contains(queueKey))
                {
                    var queue = new RequestQueue<RequestBase<TResult>>() {LastAccessed = DateTime.UtcNow};
                    Requests[queueKey] = queue;
                    return queue;
                }


                var result = Requests[queueKey];
                result.LastAccessed = DateTime.UtcNow;
                return result;
            }
        }

        public void Enqueue(RequestBase<TResult> request)
        {
            var queue = Initialize(request.QueueKey);
            lock (Requests)
            {
                queue.Enqueue(request);
                // A running worker will dequeue this request, so only the Idle-to-Processing
                // switch, made under the same lock, starts a new one.
                if (queue.State != RequestQueueState.Idle)
                    return;
                queue.State = RequestQueueState.Processing;
            }

            StartProcessingRequests(request.QueueKey);
        }

        private RequestBase<TResult> Dequeue(string queueKey)
        {
            lock (Requests)
            {
                var queue = Requests[queueKey];
                if (queue.Count > 0)
                {
                    queue.LastAccessed = DateTimeContext.UtcNow;
                    return queue.Dequeue();
                }
                
                // Because this runs under the lock Enqueue uses, a concurrent request is either
                // dequeued by this worker or finds the queue idle and starts a new worker.
                queue.State = RequestQueueState.Idle;
                return null;
            }
        }

        protected virtual void StartProcessingRequests(string queueKey)
        {
            TaskManager.StartNew(
                                p =>
                                    {
                                        DoProcessRequests(queueKey);
                                    },
                                new TaskParameter(),
                                onExceptionCallback: ex =>
                                    {
                                        ApplicationLogger.LogError(ex, ErrorCode.WorkflowNotifierFaulted);
                                        // A thread abort leaves the queue idle so a later enqueue
                                        // restarts it; any other error starts a fresh worker on
                                        // the same queue.
                                        if (ex is ThreadAbortException)
                                        {
                                            lock (Requests)
                                            {
                                                Requests[queueKey].State = RequestQueueState.Idle;
                                            }
                                        }
                                        else
                                        {
                                            StartProcessingRequests(queueKey);
                                        }
                                    },
                                onCompleteCallback: t =>
                                {
                                    PurgeInactiveRequestQueues();
                                });
        }


        protected void DoProcessRequests(string queueKey)
        {
            RequestBase<TResult> request;
            while ((request = Dequeue(queueKey)) != null)
            {
                try
                {
                    // Cancelled requests are skipped without calling their result callback.
                    if (request.State == RequestState.Cancelled)
                    {
                        continue;
                    }

                    request.State = RequestState.Processing;
                    TResult result = request.ProcessingCallback();
                    request.ResultCallback(result, null);
                }
                catch (Exception ex)
                {
                    // A processing failure reaches the caller as the default result plus the
                    // exception.
                    request.ResultCallback(default(TResult), ex);
                }
            }
        }

        private void PurgeInactiveRequestQueues()
        {
            var dt = DateTime.UtcNow.AddHours(-1);
            // Runs at most once an hour: with the last purge at 13:30 and the time now 14:00, the
            // cutoff is 13:00, so nothing happens.
            if (Requests.LastPurgedAt > dt)
            {
                return;
            }

            try
            {
                lock (Requests)
                {
                    // Keys are copied first so removals do not break the loop; queues still
                    // processing are kept whatever their age.
                    foreach(var key in Requests.Keys.ToArray())
                    {
                        if (Requests[key].LastAccessed < dt && Requests[key].State == RequestQueueState.Idle)
                        {
                            Requests.Remove(key);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ApplicationLogger.LogError(ex, ErrorCode.WorkflowRequesterPurgeError);
            }

            // Stamped even after a failed purge, so the next attempt waits another hour.
            Requests.LastPurgedAt = DateTimeContext.UtcNow;
        }
    }
}
