/*
 * Puts the message queue service behind plain parameters and return values. The client proxy and a
 * user-context object are both resolved from a Unity container. Every operation checks IsActive,
 * passes the client by reference to ServiceRepair.AutoRepair, and sends the wrapped request
 * through ServiceRepair.Execute. Where there is a result, it checks IsActive again before
 * unwrapping the response. When the context is inactive, a call returns Guid.Empty or null instead
 * of a result, and ResetMessageState just returns. ResetUserContext closes an open client and
 * resolves a fresh one.
 */
using System;
using Infrastructure.Interface;
using Infrastructure.DataContract.ExternalSystem;
using Unity;
using Infrastructure.Common.Context;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract;
using EmptyDataContract = Infrastructure.DataContract.Common.EmptyDataContract;
using Infrastructure.Common.Service;
using System.ServiceModel;

namespace Infrastructure.Proxy
{
    public class MessageQueueServiceSimpleClient : IMessageQueueServiceSimpleClient, IEndPointAddress, ISimpleClientUpdatableUserContext
    {
        /// <summary>
        /// Not readonly, because AutoRepair and Execute take it by ref and ResetUserContext assigns
        /// it directly, so any of them may point it at another instance.
        /// </summary>
        private IMessageQueueService _client;
        private readonly IUnityContainer _container;
        private readonly IUserContextSensitive _userContextSensitive;

        public MessageQueueServiceSimpleClient(IUnityContainer container)
        {
            _container = container;
            // Resolved once, but its IsActive is read on every call rather than cached here.
            _userContextSensitive = _container.Resolve<IUserContextSensitive>();

            // _client is always null at this point, so construction always resolves a client.
            if (_client == null)
                InitializeClient();
        }

        private void InitializeClient()
        {
            _client = _container.Resolve<IMessageQueueService>();
        }

        #region Implementation of IEndPointAddress

        public EndpointAddress EndPointAddress
        {
            // The cast requires the resolved client to implement IEndPointAddress, as
            // MessageQueueServiceClient does. The address belongs to whichever instance _client
            // holds at the time, not to this wrapper.
            get { return ((IEndPointAddress)_client).EndPointAddress; }
            set { ((IEndPointAddress)_client).EndPointAddress = value; }
        }

        #endregion

        #region Implementation of IMessageQueueService

        public Guid DeleteMessage(Guid uniqueId)
        {
            // An inactive user context skips the service call entirely and yields Guid.Empty.
            if (!_userContextSensitive.IsActive)
                return default(Guid);

            ServiceRepair<IMessageQueueService>.AutoRepair(ref _client, _container);

            // The _client.DeleteMessage delegate is bound to the instance _client refers to when
            // the arguments are evaluated, which is after AutoRepair has run.
            var response = ServiceRepair<IMessageQueueService>.Execute(
                          ref _client,
                          _container,
                          _client.DeleteMessage,
                          new Request<DataContractBase>() { DataContract = new DataContractBase() { UniqueId = uniqueId } });

            // Checked again after the round trip; a context that has become inactive in the
            // meantime discards the response and returns Guid.Empty.
            if (!_userContextSensitive.IsActive)
                return default(Guid);

            // Returns the id carried back in the response contract; a null response or null
            // DataContract throws NullReferenceException here.
            return response.DataContract.UniqueId;
        }

        public MessageQueueDataContract[] DequeueMessage(
            DequeueMessageFilterDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;

            ServiceRepair<IMessageQueueService>.AutoRepair(ref _client, _container);

            var response = ServiceRepair<IMessageQueueService>.Execute(
                          ref _client,
                          _container,
                          _client.DequeueMessage,
                          new Request<DequeueMessageFilterDataContract>() { DataContract = request });

            // A null result can therefore mean an inactive context as well as a null array from
            // the service.
            if (!_userContextSensitive.IsActive)
                return null;

            return response.DataContract;
        }

        public MessageQueueDataContract ReadMessage(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return null;

            ServiceRepair<IMessageQueueService>.AutoRepair(ref _client, _container);

            var response = ServiceRepair<IMessageQueueService>.Execute(
                          ref _client,
                          _container,
                          _client.ReadMessage,
                          new Request<DataContractBase>() { DataContract = new DataContractBase() { UniqueId = uniqueId } });

            if (!_userContextSensitive.IsActive)
                return null;

            return response.DataContract;
        }

        /// <summary>
        /// Nothing is returned, so there is no second context check and the Execute result is
        /// ignored.
        /// </summary>
        public void ResetMessageState(ResetMessageStateDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return;

            ServiceRepair<IMessageQueueService>.AutoRepair(ref _client, _container);

            ServiceRepair<IMessageQueueService>.Execute(
                          ref _client,
                          _container,
                          _client.ResetMessageState,
                          new Request<ResetMessageStateDataContract>() { DataContract = request }, false);
        }

        /// <summary>
        /// Same flow as DeleteMessage, but the caller's contract is sent as is and the returned
        /// UniqueId comes from the service's response.
        /// </summary>
        public Guid UpdateMessage(MessageQueueDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return default(Guid);

            ServiceRepair<IMessageQueueService>.AutoRepair(ref _client, _container);

            var response = ServiceRepair<IMessageQueueService>.Execute(
                          ref _client,
                          _container,
                          _client.UpdateMessage,
                          new Request<MessageQueueDataContract>() { DataContract = request });

            if (!_userContextSensitive.IsActive)
                return default(Guid);

            return response.DataContract.UniqueId;
        }

        #endregion

        #region ISimpleClientUpdatableUserContext Implementation

        /// <summary>
        /// Lets the owner switch the user context without rebuilding this object; the next
        /// operation runs on the newly resolved client.
        /// </summary>
        public void ResetUserContext()
        {
            // Only an open client is closed and replaced; a client in any other state, such as
            // Created or Faulted, is left as it is.
            if (_client != null && ((ICommunicationObject)_client).State == CommunicationState.Opened)
            {
                ((ICommunicationObject)_client).Close();
                // Close comes first, so the old channel is shut down before _client is pointed at
                // a newly resolved instance.
                InitializeClient();
            }
        }

        #endregion
    }
}
