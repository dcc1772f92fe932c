namespace Infrastructure.Common.Service
{
    /// <summary>
    /// A delegate method for executing service calls.
    /// </summary>
    /// <typeparam name="TRequest">The request type.</typeparam>
    /// <typeparam name="TResponse">The response type.</typeparam>
    /// <param name="request">The request.</param>
    public delegate TResponse ExecuteServiceCallDelegate<in TRequest, out TResponse>(TRequest request);
    /// <summary>
    /// A delegate method for executing service calls with no response.
    /// </summary>
    /// <typeparam name="TRequest">The request type.</typeparam>
    /// <param name="request">The request.</param>
    public delegate void ExecuteServiceCallOneWayDelegate<in TRequest>(TRequest request);
}
