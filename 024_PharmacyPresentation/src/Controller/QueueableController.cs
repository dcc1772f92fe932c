/*
 * Runs batches of chained steps one batch at a time. Each batch is a list of QueueableAction: the
 * first task is started on the default scheduler, and each later step continues from the previous
 * step's result, on the UI scheduler or the thread pool as its RunOnUI says. A non-null
 * _currentToken marks a batch as running. While it is set, new batches wait in _taskQueue, and in
 * last-action mode the running batch is canceled. When every task of a batch has ended,
 * FinalizeTask runs on the UI scheduler: it clears the token, starts the next chosen batch through
 * ExecActions, and logs and rethrows any task fault.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using Infrastructure.Common;
using Infrastructure.Common.Context;
using Infrastructure.Common.Interfaces;
using Infrastructure.Common.Thread;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Error;
using Infrastructure.DataContract.Interface;
using CommonServiceLocator;
using Pharmacy.Presentation.Context;

namespace Pharmacy.Presentation.Controller
{
    public class QueueableController
    {
        /// <summary>
        /// Batches waiting for the running batch to end, oldest first; every change to it is made
        /// under _lock.
        /// </summary>
        private readonly Queue<List<QueueableAction>> _taskQueue = new Queue<List<QueueableAction>>();
        /// <summary>
        /// Batch used by Cancel: one no-op step off the UI thread with no security context, so it
        /// ends at once and only lets FinalizeTask move the queue on.
        /// </summary>
        private readonly List<QueueableAction> _emptyAction = new List<QueueableAction>
        {
            new QueueableAction(() => // Empty action just run the finalizeTask
            {
            }, null) {RunOnUI = false}
        };
        private readonly object _lock = new object();
        /// <summary>
        /// When true, a new batch cancels the running one and FinalizeTask keeps only the newest
        /// waiting batch; when false, batches run in arrival order.
        /// </summary>
        private readonly bool _useLastAction;

        /// <summary>
        /// Token source of the running batch; null means nothing is running, and QueueAction then
        /// starts the new batch at once instead of queuing it.
        /// </summary>
        private CancellationTokenSource _currentToken;

        public int Count
        {
            get { return _taskQueue.Count; }
        }

        /// <summary>
        /// Upper bound on waiting batches, with 0 meaning no bound; reaching it drops the oldest
        /// waiting batches.
        /// </summary>
        public int MaxCapacity { get; }

        private string Name { get; set; }

        /// <summary>
        /// Defaults give last-action mode and no bound on waiting batches.
        /// </summary>
        public QueueableController(string name, bool useLastAction = true, int maxCapacity = 0)
        {
            _useLastAction = useLastAction;
            MaxCapacity = maxCapacity;
            Name = name;
        }

        /// <summary>
        /// True only while a batch runs and its token has been canceled, so background work in the
        /// batch can poll it to stop early.
        /// </summary>
        public bool IsCancellationRequested
        {
            get { return _currentToken != null && _currentToken.IsCancellationRequested; }
        }

        /// <summary>
        /// When set, DoExecActions blocks its caller until all tasks of the batch have ended; a
        /// fault or cancellation then surfaces as an exception caught there.
        /// </summary>
        public bool WaitForCompletion { get; set; }

        /// <summary>
        /// When set, ExecActions hands batch setup to TaskManager with the batch token; otherwise
        /// setup runs on the calling thread.
        /// </summary>
        public bool LaunchAsync { get; set; }

        /// <summary>
        /// One controller per name, each in last-action mode with no capacity bound.
        /// </summary>
        public static List<QueueableController> InitList(params string[] names)
        {
            return names.Select(i => new QueueableController(i)).ToList();
        }

        /// <summary>
        /// Captured once at type initialization from the synchronization context current at that
        /// moment; all RunOnUI steps and FinalizeTask run on it.
        /// </summary>
        protected static readonly TaskScheduler UiScheduler = GetSafeScheduler();
        /// <summary>
        ///     Create an Action that check if the context is always active. If is active the callback is invoked else the
        ///     callback is not invoked (Cancel functionality)
        /// </summary>
        private Action<TResult> GetCallbackValidationWithActiveContext<TResult>(Action<TResult> callback)
        {
            // The context is looked up when the wrapper runs, not when it is built, so a context
            // that became inactive between enqueue and callback drops the result silently.
            return result =>
            {
                IApplicationContext context = ServiceLocator.Current != null
                    ? ServiceLocator.Current.GetInstance<IApplicationContext>()
                    : null;
                if (context != null && context.IsActive)
                {
                    callback.Invoke(result);
                }
            };
        }

        /// <summary>
        ///     Create an Action that check if the context is always active. If is active the callback is invoked else the
        ///     callback is not invoked (Cancel functionality)
        /// </summary>
        private Action GetCallbackValidationWithActiveContext(Action callback)
        {
            // Same check as the generic overload, for callbacks that take no result.
            return () =>
            {
                IApplicationContext context = ServiceLocator.Current != null
                    ? ServiceLocator.Current.GetInstance<IApplicationContext>()
                    : null;
                if (context != null && context.IsActive)
                {
                    callback.Invoke();
                }
            };
        }

        /// <summary>
        ///     Create 2 actions in the queue.
        ///     Action 1 will be executed asynchronously (on backgrond thread)
        ///     Action 2 will be executed after Action 1 on UI thread and with function 1 result.
        /// </summary>
        public void Enqueue<TParam, TResult>(TParam param, Func<TParam, TResult> functionAsync, Action<TResult> callback)
        {
            // The background function's result becomes the callback's input through the task chain
            // built in DoExecActions; the callback is skipped when the application context is no
            // longer active.
            List<QueueableAction> actions = new List<QueueableAction>
            {
                new QueueableAction<TParam, TResult>(functionAsync, SecurityContext.Current)
                {
                    Param = param,
                    RunOnUI = false
                },
                new QueueableAction<TResult>(GetCallbackValidationWithActiveContext(callback), SecurityContext.Current)
                {
                    RunOnUI = true
                }
            };

            QueueAction(actions);
        }

        /// <summary>
        /// Same two-step batch as the single-parameter overload, with both arguments stored on the
        /// first action.
        /// </summary>
        public void Enqueue<TFirstParam, TSecondParam, TResult>(TFirstParam firstParam,
            TSecondParam secondParam, Func<TFirstParam, TSecondParam, TResult> functionAsync, Action<TResult> callback)
        {
            List<QueueableAction> actions = new List<QueueableAction>();
            actions.Add(new QueueableAction<TFirstParam, TSecondParam, TResult>(functionAsync, SecurityContext.Current)
            {
                FirstParam = firstParam,
                SecondParam = secondParam,
                RunOnUI = false
            });
            actions.Add(new QueueableAction<TResult>(GetCallbackValidationWithActiveContext(callback), SecurityContext.Current)
            {
                RunOnUI = true
            });
            QueueAction(actions);
        }

        /// <summary>
        /// The background action runs first, then the context-checked callback on the UI scheduler,
        /// which runs only if the first step ran to completion.
        /// </summary>
        public void Enqueue(Action functionAsync, Action callback)
        {
            List<QueueableAction> actions = new List<QueueableAction>
            {
                new QueueableAction(functionAsync, SecurityContext.Current)
                {
                    RunOnUI = false
                },
                new QueueableAction(GetCallbackValidationWithActiveContext(callback), SecurityContext.Current)
                {
                    RunOnUI = true
                }
            };

            QueueAction(actions);
        }

        /// <summary>
        ///     Create 2 actions in the queue.
        ///     Action 1 will be executed asynchronously (on backgrond thread)
        ///     Action 2 will be executed after Action 1 on UI thread.
        /// </summary>
        public void Enqueue<TParam>(Action<TParam> actionAsync, Action callback)
        {
            // Unlike the other two-step overloads, callback is not wrapped in the active-context
            // check, so it runs whenever the first step completes.
            List<QueueableAction> actions = new List<QueueableAction>
            {
                new QueueableAction<TParam>(actionAsync, SecurityContext.Current)
                {
                    RunOnUI = false
                },
                new QueueableAction(callback, SecurityContext.Current)
                {
                    RunOnUI = true
                }
            };

            QueueAction(actions);
        }

        /// <summary>
        /// Single-step batch; note that DoExecActions starts the first task of every batch with
        /// TaskScheduler.Default.
        /// </summary>
        public void Enqueue(Action functionAsync, bool runOnUi = false)
        {
            List<QueueableAction> actions = new List<QueueableAction>
            {
                new QueueableAction(functionAsync, SecurityContext.Current)
                {
                    RunOnUI = runOnUi
                }
            };

            QueueAction(actions);
        }

        /// <summary>
        ///     Finalization only are executed when next queueable action was enqueued.
        ///     Finalization action will override all actions on queue
        /// </summary>
        public void EnqueueFinalization(Action async, bool runOnUi = false)
        {
            List<QueueableAction> actions = new List<QueueableAction>
            {
                new QueueableAction(async, SecurityContext.Current)
                {
                    RunOnUI = runOnUi
                }
            };

            // Passing true skips canceling the running batch, so the current work finishes first;
            // in last-action mode a batch queued later, before this one starts, still replaces it
            // in FinalizeTask.
            QueueAction(actions, true);
        }

        /// <summary>
        /// Entry point for every Enqueue variant and Cancel. Example: in last-action mode with
        /// MaxCapacity 2 and batches A, B waiting, queuing C cancels the running batch, drops A and
        /// leaves B, C; FinalizeTask then runs only C.
        /// </summary>
        public void QueueAction(List<QueueableAction> actions, bool overrideUseLastAction = false)
        {
            // Nothing running: start this batch now; ExecActions sets _currentToken, so later
            // calls queue behind it.
            if (_currentToken == null)
            {
                ExecActions(actions);
                return;
            }

            if (_useLastAction && !overrideUseLastAction)
            // To do so we cancel the current  context. 
            {
                // Cancels the running batch's token, so its continuations that have not started
                // are canceled; a step already running goes on unless it polls
                // IsCancellationRequested. The batch still ends through FinalizeTask.
                _currentToken.Cancel();
            }

            // Trimming before adding keeps at most MaxCapacity batches after the new one is
            // enqueued.
            if (MaxCapacity != 0)
                lock (_lock)
                    while (_taskQueue.Count >= MaxCapacity)
                        _taskQueue.Dequeue();

            lock (_lock)
            {
                _taskQueue.Enqueue(actions);
            }
        }

        /// <summary>
        /// Queues the empty batch: in last-action mode this cancels the running batch and, as
        /// newest entry, replaces every waiting one; when idle it runs at once and ends
        /// immediately.
        /// </summary>
        public void Cancel()
        {
            QueueAction(_emptyAction);
        }

        private void ExecActions(List<QueueableAction> actions)
        {
            // A fresh token per batch, passed to each continuation of this batch, so canceling it
            // touches only this batch.
            _currentToken = new CancellationTokenSource();

            if (LaunchAsync)
            {
                // Batch setup runs on a background task under the batch token; errors from it are
                // passed to ManageException.
                TaskManager.StartNew(_ => { DoExecActions(actions); }, new TaskParameter(), _currentToken.Token,
                    TaskCreationOptions.None, null, ManageException);
            }
            else
            {
                DoExecActions(actions);
            }
        }

        /// <summary>
        /// Builds the batch as a chain of tasks, each step continuing the previous one, registers
        /// FinalizeTask for when all have ended, then starts the first task.
        /// </summary>
        private void DoExecActions(List<QueueableAction> actions)
        {
            var isFinalizeRegistered = false;
            try
            {
                List<Task> taskList = new List<Task>(actions.Count);

                // If the action's result is a QueueableAction, we create a Task not returning any result, else we create a task whose result is the action's Result
                if (actions[0].GetType() == typeof(QueueableAction))
                {
                    // A plain QueueableAction gives a task without a result and takes the batch
                    // token.
                    taskList.Add(actions[0].GetTask(_currentToken.Token));
                }
                else
                {
                    // NewTask and NewTaskWithResult later cast the previous task to Task<TParam>,
                    // so the typed first action is called through dynamic to build a task carrying
                    // the type the next step consumes.
                    dynamic actionZero = actions[0];
                    // Make sure TASK returns a result
                    taskList.Add(actionZero.GetTask());
                }

                for (int i = 1; i < actions.Count; i++)
                {
                    // If the action's result is a QueueableAction, we continue with a Task not returning any result, else we continue with a Task returning the action's Result
                    if (actions[i].GetType() == typeof(QueueableAction))
                    {
                        QueueableAction localAction = actions[i];
                        // OnlyOnRanToCompletion means a fault or cancellation in any step cancels
                        // every later step, so a callback never runs without its input.
                        taskList.Add(taskList[i - 1].ContinueWith(_ =>
                            {
                                Action action;
                                localAction.GetAction(out action);
                                action.Invoke();
                            }, _currentToken.Token, TaskContinuationOptions.OnlyOnRanToCompletion,
                            localAction.RunOnUI ? UiScheduler : TaskScheduler.Default));
                    }
                    else
                    {
                        // A typed step with no ResultType only consumes the previous result
                        // (Action<TParam>); otherwise it maps it to a new result (Func<TParam,
                        // TResult>). Both are built by reflection because the types are known only
                        // at run time.
                        if (actions[i].ResultType == null)
                        {
                            // GetMethod finds the public static NewTask by name; the this argument
                            // given to Invoke is ignored for a static method.
                            MethodInfo genericMethod = GetType().GetMethod("NewTask")?.MakeGenericMethod(actions[i].ParamType);

                            taskList.Add((Task) genericMethod?.Invoke(this, new object[] {actions[i], taskList[i - 1], _currentToken.Token}));
                        }
                        else
                        {
                            MethodInfo genericMethod =
                                GetType().GetMethod("NewTaskWithResult")?.MakeGenericMethod(actions[i].ParamType, actions[i].ResultType);

                            taskList.Add((Task) genericMethod?.Invoke(this, new object[] {actions[i], taskList[i - 1], _currentToken.Token}));
                        }
                    }
                }

                Task[] tasks = taskList.ToArray();
                // With CancellationToken.None, FinalizeTask fires once every task has ended in any
                // state, canceled ones included; this is what moves the queue forward.
                Task.Factory.ContinueWhenAll(tasks, FinalizeTask, CancellationToken.None, TaskContinuationOptions.None,
                    UiScheduler);
                isFinalizeRegistered = true;

                // Begin first action if not canceled
                if (taskList[0].IsCanceled)
                {
                    // A first task that is already canceled is not started; its continuations are
                    // canceled and the ContinueWhenAll above still finalizes the batch.
                    return;
                }

                taskList[0].Start(TaskScheduler.Default);

                // If wait for completion mode is on then wait complettion of all task
                if (WaitForCompletion)
                {
                    // Task.WaitAll throws an AggregateException if any task faulted or was
                    // canceled; the catch below handles it, and FinalizeTask is not called again
                    // since it is already registered.
                    Task.WaitAll(tasks);
                }
            }
            catch (Exception e)
            {
                // Something wrong so throw a exception
                try
                {
                    ManageException(e);
                }
                finally
                {
                    // Runs even though ManageException throws, so that the queue still advances;
                    // once the continuation above is registered, it finalizes the batch instead.
                    if (!isFinalizeRegistered)
                    {
                        FinalizeTask(null);
                    }
                }
            }
        }

        /// <summary>
        /// Reflection target for a typed step without a result: passes the previous
        /// Task&lt;TParam&gt;'s Result to the step's Action&lt;TParam&gt;. It runs only after the
        /// previous task ran to completion, so Result is ready.
        /// </summary>
        public static Task NewTask<TParam>(QueueableAction action, Task task, CancellationToken token)
        {
            // Cast to request task type
            Task<TParam> genericTask = (Task<TParam>) task;
            QueueableAction<TParam> genericAction = (QueueableAction<TParam>) action;
            return genericTask.ContinueWith(t =>
            {
                Action<TParam> actionToRun;
                genericAction.GetAction(out actionToRun);
                actionToRun.Invoke(t.Result);
            }, token, TaskContinuationOptions.OnlyOnRanToCompletion,
                genericAction.RunOnUI ? UiScheduler : TaskScheduler.Default);
        }

        /// <summary>
        /// Like NewTask, but the step's Func returns a value, so the continuation is a
        /// Task&lt;TResult&gt; that the next step can cast and consume.
        /// </summary>
        public static Task NewTaskWithResult<TParam, TResult>(QueueableAction action, Task task,
            CancellationToken token)
        {
            // Cast to request task type
            Task<TParam> genericTask = (Task<TParam>) task;
            QueueableAction<TParam, TResult> genericAction = (QueueableAction<TParam, TResult>) action;
            return genericTask.ContinueWith(t =>
            {
                Func<TParam, TResult> functionToRun;
                genericAction.GetAction(out functionToRun);
                return functionToRun.Invoke(t.Result);
            }, token, TaskContinuationOptions.OnlyOnRanToCompletion,
                genericAction.RunOnUI ? UiScheduler : TaskScheduler.Default);
        }

        /// <summary>
        /// Called by the ContinueWhenAll in DoExecActions with the batch's tasks, or with null from
        /// its catch block when setup failed before that registration.
        /// </summary>
        public void FinalizeTask(Task[] tasks)
        {
            List<QueueableAction> action = null;
            lock (_lock)
            {
                // Takes the oldest waiting batch; in last-action mode the loop keeps dequeuing so
                // only the newest survives. Example: with A, B, C waiting, C runs and A, B are
                // dropped; without last-action mode A runs and B, C stay queued.
                if (_taskQueue.Count > 0)
                {
                    action = _taskQueue.Dequeue();
                }

                while (_taskQueue.Count != 0)
                {
                    if (!_useLastAction)
                    {
                        break;
                    }

                    action = _taskQueue.Dequeue();
                }
            }

            // Cleared before the next batch starts, so ExecActions can set a new token for it.
            _currentToken = null;
            // Logs and rethrows the first faulted task's error. The next batch is still started,
            // so a fault does not stop the queue from advancing.
            try
            {
                ManageException(tasks);
            }
            finally
            {
                if (action != null)
                {
                    ExecActions(action);
                }
            }
        }

        /// <summary>
        /// Gives a scheduler bound to the calling thread's synchronization context when there is
        /// one; without one, FromCurrentSynchronizationContext throws and the scheduler current on
        /// that thread is used.
        /// </summary>
        public static TaskScheduler GetSafeScheduler()
        {
            try
            {
                return TaskScheduler.FromCurrentSynchronizationContext();
            }
            catch (InvalidOperationException)
            {
                return TaskScheduler.Current;
            }
        }

        /// <summary>
        /// Active user of the application context, or null when there is no service locator, no
        /// context or an inactive one; it is attached to each error log entry.
        /// </summary>
        private IUserContext GetUserContext()
        {
            IApplicationContext context = ServiceLocator.Current != null
                ? ServiceLocator.Current.GetInstance<IApplicationContext>()
                : null;
            if (context != null && context.IsActive)
            {
                return context.ActiveUser;
            }
            return null;
        }

        /// <summary>
        /// Does nothing when tasks is null or none faulted. Otherwise only the first faulted task
        /// is handled: each inner exception is logged with the controller name ("Unknow" when
        /// empty) and the current stack trace, then the first inner exception is thrown.
        /// </summary>
        private void ManageException(Task[] tasks)
        {
            if (!(tasks?.Any(t => t.Exception != null) ?? false))
            {
                return;
            }

            AggregateException aggregateException = tasks.First(t => t.Exception != null).Exception;
            if (aggregateException == null)
            {
                return;
            }

            // Log it
            IApplicationLogger logger = ServiceLocator.Current.GetInstance<IApplicationLogger>();
            if ((aggregateException.InnerExceptions != null) && aggregateException.InnerExceptions.Any())
            {
                foreach (Exception e in aggregateException.InnerExceptions)
                {
                    string msg = $"Task ({(!string.IsNullOrEmpty(this.Name) ? Name : "Unknow")}) exception : {e.ToString() + Environment.NewLine + Environment.StackTrace}";

                    logger.LogError(new Exception(msg), ErrorCode.TaskFault, GetUserContext());
                }
                // Throw first inner exception
                throw aggregateException.InnerExceptions[0];
            }
            else
            {
                string msg = $"Task ({(!string.IsNullOrEmpty(this.Name) ? Name : "Unknow")}) exception : {aggregateException + Environment.NewLine + Environment.StackTrace}";

                logger.LogError(new Exception(msg), ErrorCode.TaskFault, GetUserContext());
                // Throw first aggregation exception
                throw aggregateException;
            }
        }

        /// <summary>
        /// Logs ex, or, for a FaultException&lt;ValidationJalsavanError&gt; with validation errors,
        /// a new exception carrying only the first error's message. Logging is skipped when the
        /// service locator or logger is missing, and the original ex is always rethrown.
        /// </summary>
        private void ManageException(Exception ex)
        {
            Exception exceptionToLog = ex;

            // Check if validation exception in Jalsavan messaging Exception
            FaultException<ValidationJalsavanError> validationException = ex as FaultException<ValidationJalsavanError>;
            if ((validationException != null) && (validationException.Detail != null) &&
                (validationException.Detail.ValidationsErrors != null) && validationException.Detail.ValidationsErrors.Any())
            {
                exceptionToLog = new Exception(validationException.Detail.ValidationsErrors.ToList().First().Message);
            }

            // Log it
            ServiceLocator.Current?.GetInstance<IApplicationLogger>()?.LogError(
                exceptionToLog, ErrorCode.TaskFault, GetUserContext());

            // Throw it
            throw ex;
        }
    }
}
