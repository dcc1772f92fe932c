/*
 * Runs asynchronous delegates to completion and blocks the caller until they finish. Each delegate
 * is started on the thread pool through one shared factory, and the returned task is unwrapped
 * before waiting on it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;


namespace Infrastructure.Common.Helper
{
    public static class AsyncHelper
    {
        /// <summary>
        /// Using TaskScheduler.Default means the delegate starts on a pool thread rather than under
        /// the caller's scheduler, so its awaits do not need the blocked calling context to resume.
        /// </summary>
        private static readonly TaskFactory mMyTaskFactory = new TaskFactory(
            CancellationToken.None, TaskCreationOptions.None,
            TaskContinuationOptions.None, TaskScheduler.Default);

        public static TResult RunSync<TResult>(Func<Task<TResult>> func)
        {
            try
            {
                TaskAwaiter<TResult> awaiter =
                    mMyTaskFactory.StartNew<Task<TResult>>(func).Unwrap<TResult>().GetAwaiter();
                return awaiter.GetResult();
            }
            catch (AggregateException ae)
            {
                // GetResult already rethrows a plain exception for a normal fault, so this only
                // handles nested aggregates; a lone inner exception is rethrown by itself, several
                // stay wrapped.
                var flat = ae.Flatten();
                if (flat.InnerExceptions.Count == 1)
                    throw flat.InnerExceptions[0];

                throw ae.Flatten();
            }
        }

        public static void RunSync(Func<Task> func)
        {
            try
            {
                mMyTaskFactory.StartNew<Task>(func).Unwrap().GetAwaiter().GetResult();
            }
            catch (AggregateException ae)
            {
                var flat = ae.Flatten();
                if (flat.InnerExceptions.Count == 1)
                    throw flat.InnerExceptions[0];

                throw ae.Flatten();
            }
        }
    }
}
