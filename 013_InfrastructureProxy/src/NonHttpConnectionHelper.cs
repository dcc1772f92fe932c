/*
 * Builds WCF channels from named client endpoints in configuration. The channel factory is
 * resolved from the global Unity container, with the endpoint name passed as a dependency
 * override. The address comes from the system.serviceModel/client section. ConnectToService
 * returns a ConnectionProxy that creates its channel lazily and closes both channel and factory
 * when disposed. ConnectToWebService instead keeps one factory and one channel in properties,
 * shutting the previous ones down before building new ones; Close ends both.
 */
namespace Infrastructure.Proxy
{
    using System;
    using System.Configuration;
    using System.Linq;
    using System.Net.Configuration;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.ServiceModel.Configuration;
    using Unity;
    using Unity.Resolution;
    using Common;
    using Common.Exception;

    public class NonHttpConnectionHelper<T> : INonHttpConnectionHelper<T>
    {
        /// <summary>
        /// Factory kept by ConnectToWebService so a later reconnect or Close can shut it down.
        /// </summary>
        protected IChannelFactory<T> ChannelFactorySynchServ { get; set; }

        protected T WebService { get; set; }

        /// <remarks>
        /// Reads the client endpoint with the given name from the WCF configuration section.
        /// </remarks>
        protected ChannelEndpointElement ReadEndPointElementFromConfig(
            string endpointName)
        {
            var clientSection = ConfigurationManager.GetSection ("system.serviceModel/client") as ClientSection;

            // A missing or differently typed client section yields null, which the connect methods
            // turn into an exception.
            if (clientSection == null)
                return null;

            var propertyInformation = clientSection.ElementInformation.Properties [string.Empty];

            if (propertyInformation == null)
                return null;

            var endpointCollectionElement =
                propertyInformation.Value as ChannelEndpointElementCollection;

            if (endpointCollectionElement == null)
                return null;

            // Names are compared with ordinal, case-sensitive string equality; if several
            // endpoints share a name, the first in configuration order wins.
            var endpointElement =
                (from ChannelEndpointElement element
                    in endpointCollectionElement
                    where element.Name == endpointName
                    select element)
                    .FirstOrDefault();

            return endpointElement;
        }

        /// <summary>
        /// Virtual, so a derived class can supply its factory without using the global container.
        /// </summary>
        protected virtual IChannelFactory<T> CreateFactory(string endPointName)
        {
            return
                GlobalContainer.Unity
                    .Resolve<IChannelFactory<T>> (new DependencyOverride<string> (endPointName));
        }

        #region Interface Members

        public IConnectionProxy<T> ConnectToService(string endPointName)
        {
            var factory = this.CreateFactory(endPointName);

            var endpointElement = this.ReadEndPointElementFromConfig(endPointName);

            // The config lookup result decides validity: an unknown name throws even though a
            // factory was already resolved.
            if (endpointElement == null)
                throw new CommunicationJalsavanException(string.Format("The end point {0} is invalid or not found.", endPointName));

            // Only the configured address is taken from the element; binding details come with the
            // resolved factory.
            var endPointAddress = new EndpointAddress(endpointElement.Address);

            return new ConnectionProxy<T> (factory, endPointAddress);
        }

        public T ConnectToWebService (string endPointName)
        {
            // An existing, not yet closed channel triggers closing of the factory that created it.
            if (this.WebService != null && ((ICommunicationObject)this.WebService).State != CommunicationState.Closed)
            {
                this.ChannelFactorySynchServ.Close ();
            }

            // If the block above already closed the factory, its Closed state makes this check
            // skip a second Close.
            if (this.ChannelFactorySynchServ != null && this.ChannelFactorySynchServ.State != CommunicationState.Closed)
            {
                this.ChannelFactorySynchServ.Close ();
            }

            // A new factory is created on every call, so each returned channel belongs to its own
            // factory.
            this.ChannelFactorySynchServ = this.CreateFactory (endPointName);

            var endpointElement = this.ReadEndPointElementFromConfig (endPointName);

            if (endpointElement == null)
                throw new CommunicationJalsavanException (string.Format ("The end point {0} is invalid or not found.", endPointName));

            var endPointAddress = new EndpointAddress (endpointElement.Address);

            this.WebService = this.ChannelFactorySynchServ.CreateChannel (endPointAddress);

            return this.WebService;
        }

        /// <summary>
        /// Closes the channel before its factory. Both properties keep their references afterwards.
        /// </summary>
        public void Close ()
        {
            if (this.WebService != null)
            {
                ((ICommunicationObject)this.WebService).Close ();
            }

            if (this.ChannelFactorySynchServ != null)
            {
                this.ChannelFactorySynchServ.Close ();
            }
        }

        #endregion

        /// <summary>
        /// Owns one factory and at most one channel, created on first access and released together
        /// on Dispose.
        /// </summary>
        public class ConnectionProxy<TProxy> : IConnectionProxy<TProxy>, IDisposable
        {
            private readonly IChannelFactory<TProxy> _channelFactory;
            private readonly EndpointAddress _endpointAddress;
            private TProxy _proxy;

            internal ConnectionProxy(IChannelFactory<TProxy> channelFactory, EndpointAddress endpointAddress)
            {
                this._channelFactory = channelFactory;
                this._endpointAddress = endpointAddress;
            }

            public TProxy Call
            {
                get
                {
                    // Cached, so every access after the first returns the same channel.
                    if (this._proxy != null)
                    {
                        return this._proxy;
                    }

                    this._proxy = this._channelFactory.CreateChannel (this._endpointAddress);
                    return this._proxy;
                }
            }

            public void Dispose ()
            {
                var communicationObject = this._proxy as ICommunicationObject;
                // Both closes share one try block: if closing the channel throws, the factory is
                // not closed. The exception message is printed and the exception is swallowed.
                try
                {
                    if (communicationObject != null)
                    {
                        communicationObject.Close ();
                    }

                    if (this._channelFactory != null)
                    {
                        this._channelFactory.Close ();
                    }
                }
                catch (System.Exception ex)
                {
                    Console.WriteLine (ex.Message);
                }
            }
        }
    }
}
