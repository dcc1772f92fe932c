using System.Threading;

namespace Infrastructure.Common
{
    /// <summary>
    /// Lets one thread block until another thread supplies a result, or until a timeout passes.
    /// </summary>
    public class SynchronousRequest<TResult>
    {
        private ManualResetEvent ResetEvent { get; set; }
        public TResult Result { get; private set; }

        /// <summary>
        /// Construct the synchronous wait handle
        /// </summary>
        public SynchronousRequest()
        {
            // Create a manual reset event that is not yet signaled, it is set once the result arrives
            ResetEvent = new ManualResetEvent(false);
        }

        /// <summary>
        /// Wait for the result within the given timeout
        /// </summary>
        public bool Wait(int timeoutInMilliseconds)
        {
            // Returns false on timeout, and then Result has not been set. Passing -1 waits with no
            // limit.
            return ResetEvent.WaitOne(timeoutInMilliseconds);
        }

        /// <summary>
        /// Inform the query result
        /// </summary>
        public void SetResult(TResult result)
        {
            // Result is assigned before the event is signalled, so a waiter that wakes sees the
            // value.
            Result = result;
            ResetEvent.Set();
        }
    }
}
