/*
 * Runs a batch of functions as tasks. Each function can carry sub-functions that start in parallel
 * with the parent's result once the parent completes successfully. Every Enqueue cancels the
 * previous batch's token and creates a new one, so pending work from an older batch is dropped.
 * Actions flagged RunOnUI run on a scheduler captured from the synchronization context when the
 * type is first used.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Pharmacy.Presentation.Controller
{
  public class ParallelController
  {
    #region attributes
    /// <summary>
    /// Falls back to the current scheduler when the initializing thread has no synchronization
    /// context.
    /// </summary>
    private static readonly TaskScheduler UiScheduler = GetMainScheduler();
    private readonly object _lockController = new object();
    private CancellationTokenSource _currentToken;
    #endregion

    public void Cancel()
    {
      // The token is null until the first Enqueue, so an earlier Cancel does nothing.
      if (_currentToken != null)
      {
        _currentToken.Cancel();
      }
    }

    #region priavte
    /// <summary>
    /// The constraint TResult : TParam lets a parent's result be passed as the parameter of its
    /// sub-actions.
    /// </summary>
    private void ExecuteFunc<TParam, TResult>(TParam param, ParallelAction<TParam, TResult> parallelAction) where TResult : TParam
    {
      parallelAction.Param = param;

      var task = (Task<TResult>)parallelAction.GetTask(_currentToken.Token);

      if (parallelAction.SubTasks.Any())
      {
        // The continuation is attached before the task starts, and sub-actions run only when the
        // parent ran to completion. A faulted or canceled parent skips them, and the recursion
        // lets sub-actions have sub-actions of their own.
        task.ContinueWith(
          t =>
            {
              if (t.Status == TaskStatus.RanToCompletion)
              {
                Parallel.ForEach(
                  parallelAction.SubTasks,
                  GetParallelOptions(),
                  subParallelAction => { ExecuteFunc(t.Result, subParallelAction); });
              }
            },
          _currentToken.Token);
      }

      // Task.Start throws InvalidOperationException on a task that is no longer in the Created
      // state, so a task that is already canceled is not started.
      if (task.IsCanceled == false)
      {
        task.Start(parallelAction.RunOnUI ? UiScheduler : TaskScheduler.Default);
      }
    }

    /// <summary>
    /// Method to pass a function that will be processed in parallel
    /// With sub-tasks that will be executed when main task returns with success
    /// Unexecuted subTasks will be discarded when new Enqueue batch is called or Cancel()
    /// </summary>
    public void Enqueue<TParam, TResult>(TParam param, params ParallelAction<TParam, TResult>[] parallelActions) where TResult : TParam
    {
      // The lock makes cancel-then-replace atomic between concurrent Enqueue calls.
      lock (_lockController)
      {
        Cancel();
        _currentToken = new CancellationTokenSource();
      }

      // If the token is canceled during the loop, Parallel.ForEach stops launching actions and
      // throws OperationCanceledException.
      Parallel.ForEach(parallelActions, GetParallelOptions(), pA => { ExecuteFunc(param, pA); });
    }

    private ParallelOptions GetParallelOptions()
    {
      return new ParallelOptions
        {
          CancellationToken = _currentToken.Token,
          TaskScheduler = TaskScheduler.Default
        };
    }

    private static TaskScheduler GetMainScheduler()
    {
      try
      {
        return TaskScheduler.FromCurrentSynchronizationContext();
      }
      catch (InvalidOperationException)
      {
        // InvalidOperationException: Can not get context (happens on parallelization test)
        return TaskScheduler.Current;
      }
    }
    #endregion
  }

  public class ParallelAction<TParam, TResult> : QueueableAction<TParam, TResult>
  {
    public ParallelAction(Func<TParam, TResult> function, Infrastructure.Common.Interfaces.ISecurityContextInstance securityContextInstance, params ParallelAction<TParam, TResult>[] subTasks) : base(function, securityContextInstance)
    {
      // SubTasks is never null, even when null is passed explicitly as the params array.
      SubTasks = new System.Collections.Generic.List<ParallelAction<TParam, TResult>>();
      if (subTasks != null)
      {
        SubTasks.AddRange(subTasks);
      }
    }

    public System.Collections.Generic.List<ParallelAction<TParam, TResult>> SubTasks { get; set; }
  }
}
