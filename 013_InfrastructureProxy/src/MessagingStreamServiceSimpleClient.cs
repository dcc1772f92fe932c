/*
 * Wraps a messaging stream service proxy resolved from the Unity container and forwards three
 * request/response calls to it. Each call goes through ServiceRepair: AutoRepair first, then
 * Execute. The proxy field is shared by all methods and passed by reference, so those helpers can
 * swap in another instance. Every call checks the user context before and after, and returns null
 * whenever the context is inactive. ResetUserContext closes an opened proxy and resolves a fresh
 * one, so callers should call it only after finishing work under the old context.
 */
namespace Infrastructure.Proxy
{
    using Infrastructure.Common.Context;
    using Unity;
    using System.ServiceModel;

    /// <summary>
    /// SimpleClientUpdatableUserContext can NOT guarantee a new UserContext be effective immediately,
    /// because the old UserContext is used to update the cache and other stuffs, the caller should
    /// call ResetUserContext to close the old UserContext AFTER updating these stuffs.
    /// </summary>
    public class MessagingStreamServiceSimpleClient : IMessagingStreamServiceSimpleClient, Interface.IEndPointAddress, ISimpleClientUpdatableUserContext
    {
        #region Fields

        private readonly IUnityContainer _container;
        private readonly IUserContextSensitive _userContextSensitive;
        /// <summary>
        /// Current proxy. It is replaced by InitializeClient and may be replaced by the
        /// ServiceRepair helpers through the ref arguments.
        /// </summary>
        private Interface.IMessagingStreamService _client;

        #endregion Fields

        #region Constructors

        public MessagingStreamServiceSimpleClient(IUnityContainer container)
        {
            this._container = container;
            this._userContextSensitive = container.Resolve<IUserContextSensitive>();
            if (_client == null)
            {
                // The field is still unset when the constructor runs, so a proxy is resolved for
                // every new instance.
                this.InitializeClient();
            }
        }

        #endregion Constructors

        #region Properties

        public System.ServiceModel.EndpointAddress EndPointAddress
        {
            // Both accessors cast the proxy, so the resolved service type must implement
            // IEndPointAddress or the cast throws.
            get { return ((Interface.IEndPointAddress)this._client).EndPointAddress; }
            set { ((Interface.IEndPointAddress)this._client).EndPointAddress = value; }
        }

        #endregion Properties

        #region Methods

        public DataContract.Messaging.GetAttachmentResponse GetAttachment(DataContract.Messaging.GetAttachmentRequest request)
        {
            // An inactive context short-circuits the call, so nothing is sent to the service.
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<Interface.IMessagingStreamService>.AutoRepair(ref this._client, _container);
            // The GetAttachment delegate is bound to whatever proxy the field holds after
            // AutoRepair, because arguments are evaluated after the previous statement.
            var returnValue = ServiceRepair<Interface.IMessagingStreamService>.Execute<DataContract.Messaging.GetAttachmentRequest, DataContract.Messaging.GetAttachmentResponse>(ref this._client, _container, this._client.GetAttachment, request);
            // The context can become inactive while the call is running, in which case the
            // response is discarded.
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return returnValue;
        }

        public DataContract.Messaging.SendMessageResponse SendMessage(DataContract.Messaging.SendMessageRequest request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<Interface.IMessagingStreamService>.AutoRepair(ref this._client, _container);
            var returnValue = ServiceRepair<Interface.IMessagingStreamService>.Execute<DataContract.Messaging.SendMessageRequest, DataContract.Messaging.SendMessageResponse>(ref this._client, _container, this._client.SendMessage, request);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return returnValue;
        }

        public DataContract.Messaging.StoreMessageResponse StoreMessage(DataContract.Messaging.StoreMessageRequest request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<Interface.IMessagingStreamService>.AutoRepair(ref this._client, _container);
            var returnValue = ServiceRepair<Interface.IMessagingStreamService>.Execute<DataContract.Messaging.StoreMessageRequest, DataContract.Messaging.StoreMessageResponse>(ref this._client, _container, this._client.StoreMessage, request);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return returnValue;
        }

        public void ResetUserContext()
        {
            // Only an opened proxy is closed and replaced; a proxy in any other state, or a null
            // field, is left untouched.
            if (_client != null && ((ICommunicationObject)_client).State == CommunicationState.Opened)
            {
                ((ICommunicationObject)_client).Close();
                this.InitializeClient();
            }
        }

        private void InitializeClient()
        {
            _client = this._container.Resolve<Interface.IMessagingStreamService>();
        }

        #endregion Methods
    }
}
