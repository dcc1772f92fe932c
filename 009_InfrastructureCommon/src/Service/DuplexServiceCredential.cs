/*
 * Duplex WCF client for contract T whose channel is created with an issued token, read once from
 * the credential provider at construction. The callback InstanceContext is kept so that
 * CreateChannel can build a DuplexChannelFactory against this client's Endpoint. Execute forwards
 * the channel, the delegate's method and the request to a lazily created service call manager,
 * passing no context scope and no endpoint address.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;
using Infrastructure.Common.Interfaces;

namespace Infrastructure.Common.Service
{
    public class DuplexServiceCredential<T> : DuplexClientBase<T> where T : class, IClientChannel
    {
        private readonly CredentialToken _credentialToken;
        private readonly InstanceContext _instanceContext;

        /// <summary>
        /// The factory is not invoked until Execute first reads ServiceCallManager.
        /// </summary>
        private readonly Lazy<IServiceCallManager> _serviceCallManager;

        private IServiceCallManager ServiceCallManager
        {
            get { return _serviceCallManager.Value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DuplexServiceCredential{T}"/> class.
        /// </summary>
        public DuplexServiceCredential(Func<IServiceCallManager> serviceCallManagerFactory, IServiceCredentialProvider serviceCredential, InstanceContext instanceContext)
            : base(instanceContext)
        {
            _instanceContext = instanceContext;
            _serviceCallManager = new Lazy<IServiceCallManager>(serviceCallManagerFactory);
            // Unlike the protected constructor, this one rejects a T that lacks
            // ServiceContractAttribute, and it does so before reading the token.
            var attr = typeof(T).GetCustomAttributes(typeof(ServiceContractAttribute), true) as ServiceContractAttribute[];
            if (attr == null || attr.Length == 0)
            {
                throw new InvalidMessageContractException(String.Format("Interface {0} must have a ServiceContractAttribute.", typeof(T)));
            }
            // The token is read once here and reused by every CreateChannel call on this instance.
            _credentialToken = serviceCredential.GetCredentialToken();
        }

        /// <summary>
        /// This constructor takes no call manager, so Execute needs the public constructor.
        /// </summary>
        protected DuplexServiceCredential(IServiceCredentialProvider serviceCredential, InstanceContext instanceContext)
            : base(instanceContext)
        {
            _instanceContext = instanceContext;
            _credentialToken = serviceCredential.GetCredentialToken();
        }
        
        protected override T CreateChannel()
        {
            var channelFactory = new DuplexChannelFactory<T>(_instanceContext, Endpoint);
            // The stored token's Token is attached to the new channel as its issued security
            // token.
            return channelFactory.CreateChannelWithIssuedToken(_credentialToken.Token);
        }

        protected TResponse Execute<TRequest, TResponse>(ExecuteServiceCallDelegate<TRequest, TResponse> callServiceDelegate, TRequest request)
        {
            return (TResponse)ServiceCallManager.Execute(Channel, callServiceDelegate.Method, new object[] { request },null,null);
        }


    }
}
