/*
 * Wraps a notification service proxy resolved from the Unity container and exposes a single
 * fire-and-forget publish call. The call goes through ServiceRepair: AutoRepair first, then
 * Execute, with the proxy field passed by reference so it can be swapped. An inactive user context
 * skips the call silently. ResetUserContext closes an opened proxy and resolves a fresh one, so
 * callers should invoke it after finishing work under the old context.
 */
namespace Infrastructure.Proxy
{
    using Infrastructure.Common.Context;
    using Unity;
    using System.ServiceModel;
    using Pharmacy.DataContract.CompliancePack;

    /// <summary>
    /// SimpleClientUpdatableUserContext can NOT guarantee a new UserContext be effective immediately,
    /// because the old UserContext is used to update the cache and other stuffs, the caller should
    /// call ResetUserContext to close the old UserContext AFTER updating these stuffs.
    /// </summary>
    public class NotificationServiceSimpleClient : INotificationServiceSimpleClient, Interface.IEndPointAddress, ISimpleClientUpdatableUserContext
    {
        #region Fields

        private readonly IUnityContainer _container;
        private readonly IUserContextSensitive _userContextSensitive;
        /// <summary>
        /// Current proxy, replaced by InitializeClient or possibly by the ServiceRepair helpers.
        /// </summary>
        private Interface.INotificationService _client;

        #endregion Fields

        #region Constructors

        public NotificationServiceSimpleClient(IUnityContainer container)
        {
            this._container = container;
            this._userContextSensitive = container.Resolve<IUserContextSensitive>();
            if (_client == null)
            {
                // The field is always unset at construction, so a proxy is always resolved here.
                this.InitializeClient();
            }
        }

        #endregion Constructors

        #region Properties

        public System.ServiceModel.EndpointAddress EndPointAddress
        {
            get { return ((Interface.IEndPointAddress)this._client).EndPointAddress; }
            set { ((Interface.IEndPointAddress)this._client).EndPointAddress = value; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Takes the bare data contract and wraps it in a Request before sending.
        /// </summary>
        public void PublishCompliancePackChanged(CompliancePackChangedDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return;
            }
            ServiceRepair<Interface.INotificationService>.AutoRepair(ref this._client, _container);
            // The response is discarded, and unlike the request/response clients there is no
            // context check after the call.
            ServiceRepair<Interface.INotificationService>.Execute(ref this._client, _container, this._client.PublishCompliancePackChanged, new DataContract.Message.Request<CompliancePackChangedDataContract> { DataContract = request });
        }

        public void ResetUserContext()
        {
            // Only an opened proxy is closed and replaced; a null proxy or one in any other state
            // is kept.
            if (_client != null && ((ICommunicationObject)_client).State == CommunicationState.Opened)
            {
                ((ICommunicationObject)_client).Close();
                this.InitializeClient();
            }
        }

        private void InitializeClient()
        {
            _client = this._container.Resolve<Interface.INotificationService>();
        }

        #endregion Methods
    }
}
