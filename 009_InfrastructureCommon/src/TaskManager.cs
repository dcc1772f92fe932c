/*
 * Wraps delegates in tasks that run with a security context instance assigned to the executing
 * thread, and usually with that user's culture, then clear the context and restore the thread's
 * cultures afterwards. The context-bearing paths pack the delegate, a TaskParameter, a completion
 * callback and an exception callback into a four-slot ArrayList that becomes the task's
 * AsyncState. StartWithContext unpacks that state on the worker thread before invoking the
 * delegate, and the continuations chained by StartNew read the same state again to run the
 * callbacks under the same context. The CreateTask variants return unstarted tasks that a caller
 * must start, for example through StartParallelWaitAll, while StartNew, StartNewWithNoContext and
 * StartInvokeTask start work at once. Whenever the current SynchronizationContext implements
 * ISynchronizationContext, scheduling moves onto a scheduler built from that context; otherwise
 * the shared static DefaultTaskScheduler is used.
 */
namespace Infrastructure.Common
{
    using Infrastructure.Common.Context;
    using Infrastructure.Common.Interfaces;
    using Infrastructure.Common.Thread;
    using Infrastructure.DataContract;
    using Infrastructure.DataContract.Interface;
    using Unity;
    using System;
    using System.Collections;
    using System.Globalization;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Offers features for a task manager.
    /// </summary>
    public static class TaskManager
    {
        /// <summary>
        /// Gets or sets the default taskscheduler.
        /// </summary>
        internal static TaskScheduler DefaultTaskScheduler { get; set; }

        /// <summary>
        /// Creates the default task scheduler.
        /// </summary>
        static TaskManager() => DefaultTaskScheduler = TaskScheduler.Default;

        #region Private methods

        /// <summary>
        /// Gets the parameter from the state.
        /// </summary>
        /// <typeparam name="TObject">The type of the object.</typeparam>
        /// <param name="task">The task to get the state from.</param>
        /// <returns>The result of the parameter.</returns>
        public static TObject GetParameter<TObject>(Task task)
        {
            // Slot 1 holds the TaskParameter packed by CreateObjectState. Default is returned when
            // the state is not an ArrayList or holds fewer than two items. For example, a task
            // from CreateTaskWithoutContext carries the raw parameter as its state rather than a
            // list, so this returns default for it.
            if (!(task.AsyncState is ArrayList arr) || arr.Count < 2)
            {
                return default(TObject);
            }

            // The explicit cast throws if slot 1 holds a value of another type, so TObject must
            // match the parameter type used when the state was packed.
            return (TObject)arr[1];
        }

        /// <summary>
        /// Only a context implementing ISynchronizationContext counts; a plain
        /// SynchronizationContext leaves callers on their default or supplied scheduler.
        /// </summary>
        public static bool IsCurrentContextExists() => SynchronizationContext.Current is ISynchronizationContext;

        /// <summary>
        /// Creates the parameter function state.
        /// </summary>
        /// <typeparam name="TParam">The type of the t parameter.</typeparam>
        /// <typeparam name="TResult">The type of the result.</typeparam>
        /// <param name="function">The function to assign.</param>
        /// <param name="param">The parameter to assign.</param>
        /// <param name="onCompleteCallback">The oncomplete callback.</param>
        /// <param name="onExceptionCallback">The onexception callback.</param>
        /// <returns>An arraylist integrated with current state.</returns>
        private static object CreateObjectState<TParam, TResult>(Func<TParam, TResult> function, TParam param, Action<Task> onCompleteCallback, Action<System.Exception> onExceptionCallback) where TParam : TaskParameter
        {
            // The slot order is fixed: 0 function, 1 parameter, 2 completion callback, 3 exception
            // callback. GetParameters and GetParameter read by these indexes, so both must change
            // with it. Note that the list order differs from this method's argument order for the
            // two callbacks.
            return new ArrayList { function, param, onCompleteCallback, onExceptionCallback };
        }

        /// <summary>
        /// Gets the parameters.
        /// </summary>
        /// <typeparam name="TParam">The type of the t parameter.</typeparam>
        /// <typeparam name="TResult">The type of the result.</typeparam>
        /// <param name="objectState">The object state.</param>
        /// <param name="function">The function.</param>
        /// <param name="param">The parameter.</param>
        /// <param name="onExceptionCallback">The onexception callback.</param>
        /// <param name="onComplete">The oncomplete.</param>
        private static void GetParameters<TParam, TResult>(object objectState, out Func<TParam, TResult> function, out TParam param, out Action<System.Exception> onExceptionCallback, out Action<Task> onComplete) where TParam : TaskParameter
        {
            // Out parameters must be assigned on every path, so all four start as null or default
            // before any early return.
            function = null;
            param = default(TParam);
            onExceptionCallback = null;
            onComplete = null;
            // A non-list or empty state returns with every output still null.
            if (!(objectState is ArrayList arGeneral) || arGeneral.Count == 0)
            {
                return;
            }

            // The `as` casts yield null instead of throwing when a slot's type differs, for
            // example when the TParam and TResult given to StartWithContext do not match those
            // used to pack the state.
            function = arGeneral[0] as Func<TParam, TResult>;
            // `as` compiles here because TParam is constrained to TaskParameter, a reference type.
            param = arGeneral[1] as TParam;
            onComplete = arGeneral[2] as Action<Task>;
            onExceptionCallback = arGeneral[3] as Action<System.Exception>;
        }

        #endregion Private methods

        #region CreateTask

        /// <summary>
        /// Creates a task with context.
        /// </summary>
        /// <param name="action">The action to create.</param>
        /// <param name="securityContextInstance"><see cref="ISecurityContextInstance"/>security context instance.</param>
        /// <param name="cancellationToken"><see cref="CancellationToken"/></param>
        /// <returns><see cref="Task{TParam}"/> task.</returns>
        public static Task CreateTask(Action action, ISecurityContextInstance securityContextInstance, CancellationToken? cancellationToken = null)
        {
            // A missing token falls back to CancellationToken.None, so the task cannot be
            // cancelled.
            var innerCancellationToken = CancellationToken.None;
            if (cancellationToken.HasValue)
            {
                innerCancellationToken = cancellationToken.Value;
            }

            // Adapts the parameterless action to the Func<TaskParameter, bool> shape that
            // StartWithContext expects. The true result is discarded because the returned task is
            // non-generic.
            var function = new Func<TaskParameter, bool>((param) =>
            {
                action.Invoke();
                return true;
            });

            // The generic arguments must match the function packed below, or the casts in
            // GetParameters give null.
            Func<object, bool> actionWithContext = StartWithContext<TaskParameter, bool>;
            // Task's constructor takes an Action<object>, so this wrapper drops the bool and
            // forwards the task state to the context runner.
            Action<object> taskAction = new Action<object>((taskParameter) =>
            {
                actionWithContext.Invoke(taskParameter);
            });

            // Both callbacks are null, so an exception from the action simply faults the returned
            // task with no logging here.
            var objectState = CreateObjectState(function, new TaskParameter(securityContextInstance), null, null);

            // The task is created but not started, so the caller must Start it. If the token is
            // already cancelled, the task is created in the Canceled state, which
            // StartParallelWaitAll skips.
            return new Task(taskAction, objectState, innerCancellationToken);
        }

        /// <summary>
        /// Generic counterpart of the previous overload that carries the parameter inside a
        /// TaskParameter&lt;TParam&gt; together with the security context.
        /// </summary>
        public static Task CreateTask<TParam>(Action<TParam> action, TParam parameter, ISecurityContextInstance securityContextInstance, CancellationToken? cancellationToken = null)
        {
            var innerCancellationToken = CancellationToken.None;
            if (cancellationToken.HasValue)
            {
                innerCancellationToken = cancellationToken.Value;
            }

            // The returned invoker only works with the state written to arguments, so both are
            // used together below.
            var withContext = ActionWithContext(action: action, parameter: parameter, securityContextInstance: securityContextInstance, out object arguments);
            Action<object> taskAction = new Action<object>((taskArguments) => withContext.Invoke(taskArguments));

            // Like the other CreateTask overloads, this returns an unstarted task.
            return new Task(action: taskAction, state: arguments, cancellationToken: innerCancellationToken);
        }

        /// <summary>
        /// Returns a runner plus, through arguments, the packed state it must be invoked with.
        /// Invoking the runner with any other object makes GetParameters yield null delegates.
        /// </summary>
        public static Func<object, bool> ActionWithContext<TParam>(Action<TParam> action, TParam parameter, ISecurityContextInstance securityContextInstance, out object arguments)
        {
            // Unwraps the caller's data from TaskParameter<TParam>.Data, so the user action never
            // sees the wrapper or the context.
            var function = new Func<TaskParameter<TParam>, bool>((TaskParameter<TParam> param) =>
            {
                action.Invoke(param.Data);
                return true;
            });

            Func<object, bool> withContext = StartWithContext<TaskParameter<TParam>, bool>;
            arguments = CreateObjectState(function, new TaskParameter<TParam>(securityContextInstance, parameter), null, null);

            return withContext;
        }

        /// <summary>
        /// Starts the work immediately, unlike CreateTask. The state is passed to the action as
        /// given, not packed into the four-slot list.
        /// </summary>
        public static Task<TResult> StartInvokeTask<TResult>(Func<object, TResult> action, object state, ISecurityContextInstance securityContextInstance, AsyncCallback onCompleteCallback = null)
        {
            var scheduler = DefaultTaskScheduler;
            // With an ISynchronizationContext present, the work is scheduled onto that context
            // instead of DefaultTaskScheduler.
            if (TaskManager.IsCurrentContextExists())
            {
                scheduler = TaskScheduler.FromCurrentSynchronizationContext();
            }

            // Exceptions are caught and logged, and default(TResult) is returned, so the task runs
            // to completion even when the action throws. For example, a throwing Func<object, int>
            // yields a task whose Result is 0.
            var function = new Func<object, TResult>((objState) =>
            {
                // The cultures are captured before anything runs so that finally can restore them
                // on every path. This path does not apply the user culture, it only restores.
                var cultureToRecover = BackupCultureOnCurrentThread();
                try
                {
                    SecurityContext.AssignSecurityInstance(securityContextInstance);
                    var result = action.Invoke(objState);
                    return result;
                }
                catch (System.Exception ex)
                {
                    SendDiagnotic(ex: ex);
                }
                finally
                {
                    // Clearing the instance on every path keeps a pooled thread from carrying the
                    // identity into unrelated work.
                    SecurityContext.AssignSecurityInstance(null);
                    RestoreCultureOnCurrentThread(cultureToRecover);
                }

                return default(TResult);
            });

            Func<object, TResult> funcDelegate = (objState) => function.Invoke(objState);
            // The token is None, so once started this task cannot be cancelled from outside.
            var task = Task<TResult>.Factory.StartNew(function: funcDelegate, state: state, cancellationToken: CancellationToken.None, creationOptions: TaskCreationOptions.None, scheduler: scheduler);

            if (onCompleteCallback != null)
            {
                task.ContinueWith((t) =>
                {
                    // Because the action's exceptions are swallowed above, this check passes even
                    // after a logged failure, so the callback also runs for default results. The
                    // task is passed as the IAsyncResult that AsyncCallback expects.
                    if (t.IsCompleted && t.Exception == null)
                    {
                        onCompleteCallback.Invoke(t);
                    }
                });
            }

            return task;
        }

        /// <summary>
        /// Result-producing counterpart of the context-bearing CreateTask overloads. It returns an
        /// unstarted Task&lt;TResult&gt; whose state is the packed list from FuncWithContext.
        /// </summary>
        public static Task<TResult> CreateTask<TResult, TParam>(Func<TParam, TResult> action, TParam parameter, ISecurityContextInstance securityContextInstance, CancellationToken? cancellationToken = null)
        {
            var innerCancellationToken = CancellationToken.None;
            if (cancellationToken.HasValue)
            {
                innerCancellationToken = cancellationToken.Value;
            }

            var withContext = FuncWithContext(action: action, parameter: parameter, securityContextInstance: securityContextInstance, out object arguments);
            Func<object, TResult> function = new Func<object, TResult>((taskParameter) =>
            {
                return withContext.Invoke(taskParameter);
            });
            return new Task<TResult>(function: function, state: arguments, cancellationToken: innerCancellationToken);
        }

        /// <summary>
        /// No security context or culture handling is applied. The raw parameter becomes the task
        /// state, so GetParameter returns default for this task.
        /// </summary>
        public static Task<TResult> CreateTaskWithoutContext<TResult, TParam>(Func<TParam, TResult> action, TParam parameter, CancellationToken? cancellationToken = null)
        {
            var innerCancellationToken = CancellationToken.None;
            if (cancellationToken.HasValue)
            {
                innerCancellationToken = cancellationToken.Value;
            }

            Func<object, TResult> function = new Func<object, TResult>((param) =>
            {
                // Casts the task state back to TParam; this holds because the state passed below
                // is the parameter itself.
                return action.Invoke((TParam)param);
            });
            return new Task<TResult>(function: function, state: parameter, cancellationToken: innerCancellationToken);
        }

        /// <summary>
        /// Attaches a continuation at once, so the result needs no Start call. It runs without
        /// security context or culture handling.
        /// </summary>
        public static Task<TResult> CreateSubTaskWithoutContext<TResult, TParam>(this Task<TParam> mainTask, System.Func<TParam, TResult> action, System.Nullable<System.Threading.CancellationToken> cancellationToken = default(CancellationToken?), TaskContinuationOptions continuationOptions = TaskContinuationOptions.None, TaskScheduler taskScheduler = null)
        {
            var innerCancellationToken = CancellationToken.None;
            if (cancellationToken.HasValue)
            {
                innerCancellationToken = cancellationToken.Value;
            }

            // Unlike StartNew, a supplied or default scheduler is kept even when an
            // ISynchronizationContext is current.
            taskScheduler = taskScheduler ?? DefaultTaskScheduler;
            var subTask = mainTask.ContinueWith(
                continuationFunction: (Task<TParam> t, object obj) =>
                {
                    // Only a main task that ran to completion feeds the action. A faulted or
                    // cancelled main task yields default(TResult) and its exception is not
                    // rethrown here. If continuationOptions exclude such states, the continuation
                    // is cancelled instead of returning default.
                    if (t.Status == TaskStatus.RanToCompletion)
                    {
                        return action.Invoke(t.Result);
                    }

                    return default(TResult);
                }, state: null, cancellationToken: innerCancellationToken, continuationOptions: continuationOptions, scheduler: taskScheduler);

            return subTask;
        }
        
        /// <summary>
        /// Adapts the action to a Func returning true; the returned Task is therefore a
        /// Task&lt;bool&gt; underneath.
        /// </summary>
        public static Task CreateSubTaskWithoutContext<TParam>(this Task<TParam> mainTask, System.Action<TParam> action, System.Nullable<System.Threading.CancellationToken> cancellationToken = default(CancellationToken?), TaskContinuationOptions continuationOptions = TaskContinuationOptions.None, TaskScheduler taskScheduler = null)
        {
            return mainTask.CreateSubTaskWithoutContext((TParam prm) =>
            {
                action.Invoke(prm);
                return true;
            }, cancellationToken, continuationOptions, taskScheduler);
        }

        /// <summary>
        /// Result-returning twin of ActionWithContext. The caller must invoke the returned runner
        /// with the state written to arguments.
        /// </summary>
        public static Func<object, TResult> FuncWithContext<TResult, TParam>(Func<TParam, TResult> action, TParam parameter, ISecurityContextInstance securityContextInstance, out object arguments)
        {
            var function = new Func<TaskParameter<TParam>, TResult>((TaskParameter<TParam> param) =>
            {
                return action.Invoke(param.Data);
            });

            Func<object, TResult> withContext = StartWithContext<TaskParameter<TParam>, TResult>;
            arguments = CreateObjectState(function, new TaskParameter<TParam>(securityContextInstance, parameter), null, null);

            return withContext;
        }
        #endregion CreateTask

        #region StartNew

        /// <summary>
        /// Starts a task with the defined context.
        /// </summary>
        /// <param name="action">The action to create.</param>
        /// <param name="param">The param to assign.</param>
        /// <param name="cancellationToken"><see cref="CancellationToken"/> cancellation token.</param>
        /// <param name="options"><see cref="TaskCreationOptions"/> to create the task.</param>
        /// <param name="taskScheduler"><see cref="TaskScheduler"/> to create the task.</param>
        /// <param name="onExceptionCallback">The <see cref="Action{TParam}"/> on exception occurs.</param>
        /// <param name="onCompleteCallback">The <see cref="Action{TParam}"/> on task completes.</param>
        /// <returns><see cref="Task{TParam}"/> task.</returns>
        public static Task<bool> StartNew<TParam>(Action<TParam> action, TParam param, CancellationToken? cancellationToken = null, TaskCreationOptions options = TaskCreationOptions.None, TaskScheduler taskScheduler = null, Action<System.Exception> onExceptionCallback = null, Action<Task> onCompleteCallback = null) where TParam : TaskParameter
        {
            // Wraps the action so it can share the result-returning StartNew pipeline; the task's
            // bool result is always true on success.
            var function = new Func<TParam, bool>((TParam prm) =>
            {
                action.Invoke(prm);
                return true;
            });
            return StartNew(function, param, cancellationToken, options, taskScheduler, onExceptionCallback, onCompleteCallback);
        }

        /// <summary>
        /// Runs a parameterless action through the exception and completion chain with no security
        /// context. A fresh object serves as the state the function ignores.
        /// </summary>
        public static Task<bool> StartNewWithNoContext(Action action, CancellationToken? cancellationToken = null, TaskCreationOptions options = TaskCreationOptions.None, TaskScheduler taskScheduler = null, Action<System.Exception> onExceptionCallback = null, Action<Task> onCompleteCallback = null)
        {
            var function = new Func<object, bool>((object prm) =>
            {
                action.Invoke();
                return true;
            });
            return StartNewWithNoContext(function: function, param: new object(), cancellationToken: cancellationToken, options: options, taskScheduler: taskScheduler, onExceptionCallback: onExceptionCallback, onCompleteCallback: onCompleteCallback);
        }

        public static Task<TResult> StartNewWithNoContext<TResult>(Func<object, TResult> function, object param, CancellationToken? cancellationToken = null, TaskCreationOptions options = TaskCreationOptions.None, TaskScheduler taskScheduler = null, Action<System.Exception> onExceptionCallback = null, Action<Task> onCompleteCallback = null)
        {
            // Even an explicitly supplied scheduler is replaced below when an
            // ISynchronizationContext is current.
            taskScheduler = taskScheduler ?? DefaultTaskScheduler;
            // A null token becomes default(CancellationToken), which is never cancelled.
            var innerCancellationToken = cancellationToken.GetValueOrDefault();
            if (IsCurrentContextExists() == true)
            {
                taskScheduler = TaskScheduler.FromCurrentSynchronizationContext();
            }

            // Three stages run in order. The primary task runs the function. The first
            // continuation reports any exception and returns the primary task itself, giving a
            // Task<Task<TResult>>. The second continuation unwraps that task and runs the
            // completion callback, producing the final result. Cancelling the token cancels the
            // continuations as well as the primary task.
            return Task<TResult>.Factory.StartNew(function: function, state:param, cancellationToken: innerCancellationToken, creationOptions: options, scheduler: taskScheduler)
                .ContinueWith((tPrimary) =>
                {
                    // The callbacks travel here by closure, whereas the context-bearing StartNew
                    // reads them back from the task state.
                    return ManageException(tPrimary, onExceptionCallback);
                }, innerCancellationToken, TaskContinuationOptions.None, taskScheduler)
                .ContinueWith((tSecondary) =>
                {
                    return ManageComplete(tSecondary.Result, onCompleteCallback);
                }, innerCancellationToken, TaskContinuationOptions.None, taskScheduler);
        }

        /// <summary>
        /// Context-bearing pipeline: the function runs under param's security context and user
        /// culture, and both callbacks also run under that security context.
        /// </summary>
        public static Task<TResult> StartNew<TResult, TParam>(Func<TParam, TResult> function, TParam param, CancellationToken? cancellationToken = null, TaskCreationOptions options = TaskCreationOptions.None, TaskScheduler taskScheduler = null, Action<System.Exception> onExceptionCallback = null, Action<Task> onCompleteCallback = null) where TParam : TaskParameter
        {
            // The callbacks are packed into the task state because the continuations below recover
            // them from AsyncState rather than from a closure.
            var objectState = CreateObjectState(function, param, onCompleteCallback, onExceptionCallback);
            taskScheduler = taskScheduler ?? DefaultTaskScheduler;
            var innerCancellationToken = cancellationToken.GetValueOrDefault();
            if (IsCurrentContextExists() == true)
            {
                taskScheduler = TaskScheduler.FromCurrentSynchronizationContext();
            }

            // StartWithContext is bound directly as the task body, so the primary task's
            // AsyncState is the packed list that both continuations read again.
            return Task<TResult>.Factory.StartNew(function: StartWithContext<TParam, TResult>, state: objectState, cancellationToken: innerCancellationToken, creationOptions: options, scheduler: taskScheduler)
                .ContinueWith((tPrimary) =>
                {
                    return ManageException<TParam, TResult>(tPrimary);
                }, innerCancellationToken, TaskContinuationOptions.None, taskScheduler)
                .ContinueWith((tSecondary) =>
                {
                    return ManageComplete<TParam, TResult>(tSecondary);
                }, innerCancellationToken, TaskContinuationOptions.None, taskScheduler);
        }

        /// <summary>
        /// Starts the task with current context.
        /// </summary>
        /// <typeparam name="TParam">The type of the task parameter.</typeparam>
        /// <typeparam name="TResult">The type of the task result.</typeparam>
        /// <param name="objectState">The state of the asynchronous object.</param>
        /// <returns>The result of the function.</returns>
        private static TResult StartWithContext<TParam, TResult>(object objectState) where TParam : TaskParameter
        {
            // Taken before the try so that finally always has the values to restore.
            var cultureToRecover = BackupCultureOnCurrentThread();

            try
            {
                GetParameters(objectState, out System.Func<TParam, TResult> function, out TParam param, out Action<System.Exception> onExceptionCallback, out Action<Task> onComplete);

                // The security instance must be assigned before the culture step, since
                // SetCultureOnCurrentThread reads the culture from SecurityContext.Current.
                SecurityContext.AssignSecurityInstance(param.SecurityContextInstance);

                SetCultureOnCurrentThread();

                // There is no catch: an exception here faults the task, and the ManageException
                // continuation reports it.
                var result = function.Invoke(param);
                return result;
            }
            finally
            {
                // Runs on success and failure alike, so the worker thread never keeps this
                // identity once the function ends.
                SecurityContext.AssignSecurityInstance(null);

                RestoreCultureOnCurrentThread(cultureToRecover);
            }
        }

        /// <summary>
        /// Backups the culture information of the current thread.
        /// </summary>
        /// <returns>The information about the current culture in a <seealso cref="Tuple{CultureInfo, CultureInfo}"/>.</returns>
        private static Tuple<CultureInfo, CultureInfo> BackupCultureOnCurrentThread()
        {
            // Item1 holds the formatting culture and Item2 the UI culture;
            // RestoreCultureOnCurrentThread relies on this order.
            return new Tuple<CultureInfo, CultureInfo>(System.Threading.Thread.CurrentThread.CurrentCulture, System.Threading.Thread.CurrentThread.CurrentUICulture);
        }

        /// <summary>
        /// Restores the culture on current thread.
        /// </summary>
        /// <param name="cultureToRestore">The culture to restore.</param>
        private static void RestoreCultureOnCurrentThread(Tuple<CultureInfo, CultureInfo> cultureToRestore)
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = cultureToRestore.Item1;
            System.Threading.Thread.CurrentThread.CurrentUICulture = cultureToRestore.Item2;
        }

        /// <summary>
        /// Sets the culture of the current thread related to the security context culture.
        /// </summary>
        private static void SetCultureOnCurrentThread()
        {
            // With no user culture available, the thread keeps its current cultures. Otherwise
            // both formatting and UI culture are set to the same user culture.
            if (SecurityContext.Current?.UserContext?.Culture != null)
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = SecurityContext.Current.UserContext.Culture;
                System.Threading.Thread.CurrentThread.CurrentUICulture = SecurityContext.Current.UserContext.Culture;
            }
        }

        /// <summary>
        /// Manage the exception that can occur on a <see cref="Task{TParam, TResult}"/>.
        /// </summary>
        /// <typeparam name="TParam">The type of the task parameter.</typeparam>
        /// <typeparam name="TResult">The type of the task result.</typeparam>
        /// <param name="primaryTask">The primary task.</param>
        /// <returns><see cref="Task{TParam.TResult}"/> a task that that is reference to the primaryTask when the exception ocurred.</returns>
        private static Task<TResult> ManageException<TParam, TResult>(Task<TResult> primaryTask) where TParam : TaskParameter
        {
            // Reads the callbacks and parameter back from the primary task's packed state, then
            // assigns its security instance so the exception callback runs under the same identity
            // as the work.
            GetParameters(primaryTask.AsyncState, out System.Func<TParam, TResult> function, out TParam param, out Action<System.Exception> onExceptionCallback, out Action<Task> onComplete);
            SecurityContext.AssignSecurityInstance(param.SecurityContextInstance);

            try
            {
                ManageException(primaryTask, onExceptionCallback);
            }
            finally
            {
                SecurityContext.AssignSecurityInstance(null);
            }

            // Returns the primary task itself so the next continuation can reach its result and
            // state.
            return primaryTask;
        }

        /// <summary>
        /// Manage the exception that can occur on a <see cref="Task{TResult}"/>.
        /// </summary>
        /// <typeparam name="TResult">The type of the task result.</typeparam>
        /// <param name="primaryTask">The primary task.</param>
        /// <param name="onExcptCallback">The callback invoked when the task has an exception.</param>
        /// <returns><see cref="Task{TResult}"/> a task that that is reference to the primaryTask when the exception ocurred.</returns>
        private static Task<TResult> ManageException<TResult>(Task<TResult> primaryTask, Action<System.Exception> onExcptCallback)
        {
            // Exception is non-null only for a faulted task; cancelled or successful tasks pass
            // straight through.
            if (primaryTask.Exception != null)
            {
                if (onExcptCallback != null)
                {
                    // The callback receives the AggregateException as a whole, and the logger is
                    // not used in this case.
                    onExcptCallback.Invoke(primaryTask.Exception);
                }
                else
                {
                    // Handle returning true marks every inner exception as handled, so nothing is
                    // rethrown; each one is logged.
                    primaryTask.Exception.Handle((ex) =>
                    {
                        SendDiagnotic(ex);
                        return true;
                    });
                }
            }

            return primaryTask;
        }

        /// <summary>
        /// Sends the diagnotic.
        /// </summary>
        /// <param name="ex">The ex.</param>
        private static void SendDiagnotic(System.Exception ex)
        {
            // ThreadAbortException is skipped and never logged.
            if (ex is ThreadAbortException)
            {
                return; // Ignore thread abort
            }

            // The logger is resolved from the global Unity container on each call, so
            // IApplicationLogger must be registered there or Resolve throws.
            GlobalContainer.Unity.Resolve<IApplicationLogger>().LogError(ex: ex, errorCode: Infrastructure.DataContract.Enum.ErrorCode.SYSTEM_ERROR);
        }

        /// <summary>
        /// Manage the task completed.
        /// </summary>
        /// <typeparam name="TParam">The type of the task parameter.</typeparam>
        /// <typeparam name="TResult">The type of the task result.</typeparam>
        /// <param name="exceptionTask">The exception task.</param>
        /// <returns><seealso cref="Task{TParam,TResult}"/> the task to manage when the task is finished.</returns>
        private static TResult ManageComplete<TParam, TResult>(Task<Task<TResult>> exceptionTask) where TParam : TaskParameter
        {
            // The outer Result is the primary task that ManageException returned, not a value;
            // reading it does not throw, because ManageException does not throw.
            var completedTask = exceptionTask.Result;
            GetParameters(completedTask.AsyncState, out System.Func<TParam, TResult> function, out TParam param, out Action<System.Exception> onExceptionCallback, out Action<Task> onComplete);
            // The same instance is assigned here so the completion callback runs under the work's
            // identity.
            SecurityContext.AssignSecurityInstance(param.SecurityContextInstance);

            try
            {
                return ManageComplete(completedTask, onComplete);
            }
            finally
            {
                SecurityContext.AssignSecurityInstance(null);
            }
        }

        /// <summary>
        /// Manage the task completed.
        /// </summary>
        /// <typeparam name="TResult">The type of the task result.</typeparam>
        /// <param name="tComplete">The completed task.</param>
        /// <param name="onComplete">The callback invoked when the task completed without exception.</param>
        /// <returns>The result of the completed task.</returns>
        private static TResult ManageComplete<TResult>(Task<TResult> tComplete, Action<Task> onComplete)
        {
            // A faulted task yields default(TResult), for example false for the bool tasks built
            // by StartNew, and Result is not read, so its AggregateException is not rethrown.
            if (tComplete.Exception != null)
            {
                return default(TResult);
            }

            // The completion callback runs only for tasks without an exception, and before the
            // result is returned.
            if (onComplete != null && tComplete.IsCompleted)
            {
                onComplete(tComplete);
            }

            return tComplete.Result;
        }

        /// <summary>
        /// Starts every task in the array, which must all be unstarted, then blocks until all
        /// finish.
        /// </summary>
        public static void StartParallelWaitAll(Task[] taskArray, TaskScheduler taskScheduler = null)
        {
            // An explicit scheduler wins here, unlike StartNew; the synchronization-context
            // scheduler is used only when none is given.
            if (taskScheduler == null && TaskManager.IsCurrentContextExists())
            {
                taskScheduler = TaskScheduler.FromCurrentSynchronizationContext();
            }

            foreach (Task task in taskArray)
            {
                // Cancelled tasks cannot be started, so they are skipped. Task.WaitAll still
                // includes them, and their cancellation appears in the AggregateException caught
                // below.
                if (task.IsCanceled)
                {
                    continue; // Skip
                }

                if (taskScheduler != null)
                {
                    task.Start(taskScheduler);
                }
                else
                {
                    // Start without arguments uses TaskScheduler.Current.
                    task.Start();
                }
            }

            try
            {
                Task.WaitAll(taskArray);
            }
            catch (AggregateException aggregativeExcp)
            {
                // Each inner exception is logged, and the method then returns normally, so the
                // caller sees no exception from failed or cancelled tasks.
                foreach (System.Exception excp in aggregativeExcp.InnerExceptions)
                {
                    GlobalContainer.Unity.Resolve<IApplicationLogger>().LogError(ex: excp, errorCode: Infrastructure.DataContract.Enum.ErrorCode.SYSTEM_ERROR);
                }
            }
        }

        #endregion StartNew
    }
}
