namespace Infrastructure.Proxy
{
    /// <summary>
    /// Proxies helper definition
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface INonHttpConnectionHelper<T>
    {
        /// <summary>
        /// Connects to service.
        /// </summary>
        /// <param name="endPointName">Name of the service endpoint.</param>
        /// <returns>The interface with the service connection</returns>
        IConnectionProxy<T> ConnectToService(string endPointName);

        /// <summary>
        /// Connects to a web service.
        /// </summary>
        /// <param name="endPointName">Name of the service endpoint.</param>
        /// <returns></returns>
        T ConnectToWebService(string endPointName);
    }
}
