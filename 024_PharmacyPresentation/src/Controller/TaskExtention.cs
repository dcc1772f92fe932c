/*
 * Extension methods that continue a task yielding a list of tasks. They call the given action only
 * if that task did not fault and every listed task has reached a final state; IsCompleted is also
 * true for faulted or canceled tasks. The continuation runs synchronously, and the generic
 * overload passes only the tasks typed as Task<TTaskResult>.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Pharmacy.Presentation.Controller
{
    public static class TaskExtention
    {
        public static Task ContinueWithWhenNoError(this Task<IList<Task>> taskList, Action<IList<Task>> action)
        {
            return taskList.ContinueWith(tl =>
            {
                if (tl.Result.Any(t => !t.IsCompleted))
                {
                    return;
                }

                action(taskList.Result);
            }, TaskContinuationOptions.NotOnFaulted | TaskContinuationOptions.ExecuteSynchronously);
        }

        public static Task ContinueWithWhenNoError<TTaskResult>(this Task<IList<Task>> taskList, 
            Action<IList<Task<TTaskResult>>> action)
        {
            return taskList.ContinueWith(tl =>
            {
                if (tl.Result.Any(t => !t.IsCompleted))
                {
                    return;
                }

                action(taskList.Result.OfType<Task<TTaskResult>>().ToList());
            }, TaskContinuationOptions.NotOnFaulted | TaskContinuationOptions.ExecuteSynchronously);
        }
    }
}
