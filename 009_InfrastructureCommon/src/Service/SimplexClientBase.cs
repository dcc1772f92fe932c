using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Infrastructure.Common.Interfaces;

namespace Infrastructure.Common.Service
{
    /// <summary>
    /// Service channel base class for WCF services that routes calls through a service call manager.
    /// </summary>
    public class SimplexClientBase<T>: ClientBase<T> where T:class,IClientChannel
    {
        /// <summary>
        /// Lazy so the manager is created on first call, not when the client is built.
        /// </summary>
        private readonly Lazy<IServiceCallManager> _serviceCallManager;
        protected IServiceCallManager ServiceCallManager { get { return _serviceCallManager.Value; } }

        /// <summary>
        /// Initializes a new instance of the <see cref="SimplexClientBase{T}"/> class.
        /// </summary>
        public SimplexClientBase(Func<IServiceCallManager> serviceCallManagerFactory)
        {
            _serviceCallManager = new Lazy<IServiceCallManager>(serviceCallManagerFactory);
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="SimplexClientBase{T}"/> class.
        /// </summary>
        /// <param name="serviceCallManagerFactory">The service call manager.</param>
        /// <param name="endpointConfigurationName">Name of the endpoint configuration.</param>
        public SimplexClientBase(Func<IServiceCallManager> serviceCallManagerFactory, string endpointConfigurationName)
            : base(endpointConfigurationName)
        {
            _serviceCallManager = new Lazy<IServiceCallManager>(serviceCallManagerFactory);
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="SimplexClientBase{T}"/> class.
        /// </summary>
        /// <param name="serviceCallManagerFactory">The service call manager.</param>
        /// <param name="endpointConfigurationName">Name of the endpoint configuration.</param>
        /// <param name="remoteAddress">The remote address.</param>
        public SimplexClientBase(Func<IServiceCallManager> serviceCallManagerFactory, string endpointConfigurationName, string remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
            _serviceCallManager = new Lazy<IServiceCallManager>(serviceCallManagerFactory);
        }
        /// <summary>
        ///   Initializes a new instance of the <see cref = "SimplexClientBase{T}" /> class.
        /// </summary>
        /// <param name="serviceCallManagerFactory">The service call manager.</param>
        /// <param name="endpointConfigurationName">Name of the endpoint configuration.</param>
        /// <param name = "remoteAddress">The remote address.</param>
        public SimplexClientBase(Func<IServiceCallManager> serviceCallManagerFactory, string endpointConfigurationName, EndpointAddress remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
            _serviceCallManager = new Lazy<IServiceCallManager>(serviceCallManagerFactory);
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="SimplexClientBase{T}"/> class.
        /// </summary>
        /// <param name="serviceCallManagerFactory">The service call manager.</param>
        /// <param name="binding">The binding configuration.</param>
        /// <param name="remoteAddress">The remote address.</param>
        public SimplexClientBase(Func<IServiceCallManager> serviceCallManagerFactory, Binding binding, EndpointAddress remoteAddress) 
            : base(binding, remoteAddress)
        {
            _serviceCallManager = new Lazy<IServiceCallManager>(serviceCallManagerFactory);
        }

        /// <summary>
        /// Executes the specified call service delegate.
        /// </summary>
        /// <typeparam name="TRequest">The type of the request.</typeparam>
        /// <typeparam name="TResponse">The type of the response.</typeparam>
        /// <param name="callServiceDelegate">The call service delegate.</param>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        protected virtual TResponse Execute<TRequest, TResponse>(ExecuteServiceCallDelegate<TRequest, TResponse> callServiceDelegate, TRequest request)
        {
            // No context scope or endpoint is passed; subclasses override to add them.
            return (TResponse)ServiceCallManager.Execute(Channel, callServiceDelegate.Method, new object[] { request }, null, null);
        }

        /// <summary>
        ///   Executes the specified call service delegate.
        /// </summary>
        /// <typeparam name = "TRequest">The type of the request.</typeparam>
        /// <param name="callServiceDelegate">The call service delegate.</param>
        /// <param name="request">The request.</param>
        protected virtual void ExecuteOneWay<TRequest>(ExecuteServiceCallOneWayDelegate<TRequest> callServiceDelegate, TRequest request)
            {
            // Any return value is discarded.
            ServiceCallManager.Execute(Channel, callServiceDelegate.Method, new object[] { request }, null, null);
        }
    }
}
