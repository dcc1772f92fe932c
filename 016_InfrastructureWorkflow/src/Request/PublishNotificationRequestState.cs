namespace Infrastructure.Workflow.Request
{
    /// <summary>
    /// Request result callback.
    /// </summary>
    /// <typeparam name="TResult">The type of the call back to call after the request has completed.</typeparam>
    /// <param name="result">The result</param>
    /// <param name="exception">The exception encounter if any.</param>
    public delegate void RequestResultCallback<in TResult>(TResult result, System.Exception exception);

    /// <summary>
    /// The request processing callback.
    /// </summary>
    /// <typeparam name="TResult">The type of the callback to call after the request has completed.</typeparam>
    /// <returns>The result of the request.</returns>
    public delegate TResult RequestProcessingCallback<out TResult>();

    /// <summary>
    /// Request state.
    /// </summary>
    public enum RequestState
    {
        /// <summary>
        /// Pending requests waiting for losing sequence
        /// </summary>
        Pending,

        /// <summary>
        /// Request processing.
        /// </summary>
        Processing,

        /// <summary>
        /// No more processing.
        /// </summary>
        Cancelled
    }
}
