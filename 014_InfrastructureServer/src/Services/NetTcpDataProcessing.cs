using System;
using System.ServiceModel;
using Infrastructure.Common.Interfaces;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.Server.Services
{
    /// <summary>
    /// Hosts the WCF service TService with the endpoints of its configuration section
    /// (net.tcp in the service configuration). Start opens the host, Stop closes it; a fault of
    /// the host is raised through ExceptionHandler.
    /// </summary>
    /// <typeparam name="TService">The service implementation type.</typeparam>
    public class NetTcpDataProcessing<TService> : IPharmacyServerService
    {
        private readonly object _lock = new object();
        private ServiceHost _serviceHost;

        public event ExceptionEventHandler ExceptionHandler;

        public void Start()
        {
            lock (_lock)
            {
                if (_serviceHost != null)
                {
                    return;
                }

                try
                {
                    var host = new ServiceHost(typeof(TService));
                    host.Faulted += ServiceHostFaulted;
                    host.Open();
                    _serviceHost = host;
                }
                catch (Exception exception)
                {
                    RaiseException(exception);
                }
            }
        }

        public void Stop()
        {
            lock (_lock)
            {
                if (_serviceHost == null)
                {
                    return;
                }

                try
                {
                    if (_serviceHost.State == CommunicationState.Faulted)
                    {
                        _serviceHost.Abort();
                    }
                    else
                    {
                        _serviceHost.Close();
                    }
                }
                catch (Exception exception)
                {
                    _serviceHost.Abort();
                    RaiseException(exception);
                }
                finally
                {
                    _serviceHost = null;
                }
            }
        }

        private void ServiceHostFaulted(object sender, EventArgs e)
        {
            RaiseException(new CommunicationException(string.Format("The host of {0} faulted.", typeof(TService).Name)));
        }

        private void RaiseException(Exception exception)
        {
            var handler = ExceptionHandler;
            if (handler != null)
            {
                handler(this, new ExceptionEventHandlerArgs(exception, ErrorCode.WindowsServiceException));
            }
        }
    }
}
