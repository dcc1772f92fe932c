/*
 * Serves as the base for proxies that connect through NonHttpConnectionHelper to the service
 * configured under the endpoint name given at construction.
 */
using System.ServiceModel;
using Infrastructure.Common.Exception;
using Infrastructure.Common.Service;

namespace Infrastructure.Proxy
{
    public abstract class TcpBaseProxy<TService>
    {
        private readonly string _endPointName;

        protected TcpBaseProxy(string endPointName)
        {
            _endPointName = endPointName;
        }

        protected IConnectionProxy<TService> GetProxy()
        {
            try
            {
                // Each call makes a new helper and connection. A missing endpoint is rethrown as
                // CommunicationJalsavanException with the original as inner exception, and other
                // exceptions pass through.
                return new NonHttpConnectionHelper<TService>().ConnectToService(_endPointName);
            }
            catch (EndpointNotFoundException exception)
            {
                throw new CommunicationJalsavanException("Could not connect.  Endpoint is missing.", exception);
            }
        }
    }
}
