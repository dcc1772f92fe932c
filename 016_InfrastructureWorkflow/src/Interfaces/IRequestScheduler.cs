using Infrastructure.Workflow.Request;

namespace Infrastructure.Workflow.Interfaces
{
    /// <summary>
    /// Request Scheduler interface
    /// </summary>
    /// <typeparam name="TResult">Request type</typeparam>
    public interface IRequestScheduler<TResult>
    {
        /// <summary>
        /// Push a request concurrently
        /// </summary>
        /// <param name="request">Request to enqueue</param>
        void Enqueue(RequestBase<TResult> request);
    }
}
