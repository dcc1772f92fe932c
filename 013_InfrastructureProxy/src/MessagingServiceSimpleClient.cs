/*
 * Wraps an IMessagingService resolved from the Unity container so that each messaging, fax and
 * address-book operation is guarded by the user context and routed through ServiceRepair. Each
 * operation follows one path. It returns a default value when the user context is inactive, runs
 * ServiceRepair.AutoRepair on the shared _client field, wraps the argument in a Request and passes
 * the client's method to ServiceRepair.Execute. Operations that return a value then check the user
 * context again before unwrapping the Response. The _client field is shared state that AutoRepair,
 * Execute, InitializeClient and ResetUserContext can all replace, and EndPointAddress and
 * ResetUserContext reach it through casts to IEndPointAddress and ICommunicationObject.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.ServiceModel;
using Infrastructure.Common.Context;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Messaging;
using Infrastructure.DataContract.Message;
using Infrastructure.Interface;
using Unity;
using Pharmacy.DataContract.AddressBook;

namespace Infrastructure.Proxy
{

    /// <summary>
    /// MessagingServiceSimpleClient
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleClass", Justification = "Reviewed. This is the simple client version of the service, suppression is OK here.")]
    public class MessagingServiceSimpleClient : IMessagingServiceSimpleClient, IEndPointAddress, ISimpleClientUpdatableUserContext
    {
        /// <summary>
        /// Current service proxy. It is not readonly because AutoRepair and Execute take it by ref,
        /// and InitializeClient and ResetUserContext assign it, so any of them may swap in another
        /// instance.
        /// </summary>
        private IMessagingService _client;

        /// <summary>
        /// Container used to resolve the user-context service and each IMessagingService instance;
        /// it is also passed to every ServiceRepair call.
        /// </summary>
        private readonly IUnityContainer _container;

        /// <summary>
        /// Resolved once in the constructor. Its IsActive flag gates every operation before the
        /// service call and, where a value is returned, again after it.
        /// </summary>
        private readonly IUserContextSensitive _userContextSensitive;

        /// <summary>
        /// MessagingServiceSimpleClient constructor
        /// </summary>
        /// <param name="container">IUnityContainer object</param>
        public MessagingServiceSimpleClient(IUnityContainer container)
        {
            _container = container;
            // The user-context service is resolved before the client so every later operation can
            // check it; Unity resolution of these interfaces relies on registrations made in the
            // container beforehand.
            _userContextSensitive = _container.Resolve<IUserContextSensitive>();

            if (_client == null)
            {
                // Gives operations and EndPointAddress an instance to work with from the moment
                // construction ends.
                InitializeClient();
            }
        }

        /// <summary>
        /// Resolves an IMessagingService from the container into _client; ResetUserContext calls it
        /// again after closing the old proxy, and the container's registration decides whether the
        /// object returned is new or shared.
        /// </summary>
        private void InitializeClient()
        {
            _client = _container.Resolve<IMessagingService>();
        }

        #region IEndPointAddress

        /// <summary>
        /// Gets or sets the endpoint address.
        /// </summary>
        /// <value>
        /// The endpoint.
        /// </value>
        public EndpointAddress EndPointAddress
        {
            // Delegates to the current proxy, which must also implement IEndPointAddress or the
            // cast throws InvalidCastException.
            get => ((IEndPointAddress)_client).EndPointAddress;

            // Sets the address on whichever instance _client holds at this moment.
            set => ((IEndPointAddress)_client).EndPointAddress = value;
        }

        #endregion

        /// <summary>
        /// AddAddressBookContact
        /// </summary>
        /// <param name="request">AddressBookContactDataContract object</param>
        /// <returns>Guid object</returns>
        public Guid AddAddressBookContact(AddressBookContactDataContract request)
        {
            // Skips the service entirely when the user context is inactive and returns
            // default(Guid), the same value returned when the context turns inactive during the
            // call.
            if (!_userContextSensitive.IsActive)
                return default(Guid);
            // AutoRepair runs first, with its flag false, and may replace _client. The method
            // group _client.AddAddressBookContact on the next line is evaluated after it, so it
            // binds to the instance AutoRepair left behind.
            ServiceRepair<IMessagingService>.AutoRepair(ref _client, _container, false);
            // The contact goes into Request<T>.DataContract and comes back as a
            // Response<DataContractBase>. The last argument is true here and in every operation
            // that reads the result, and false in the two void operations.
            var result = ServiceRepair<IMessagingService>.Execute<Request<AddressBookContactDataContract>, Response<DataContractBase>>(ref _client, _container, _client.AddAddressBookContact, new Request<AddressBookContactDataContract> { DataContract = request }, true);
            // Discards the service's answer if the user context stopped being active while the
            // call was in flight.
            if (!_userContextSensitive.IsActive)
                return default(Guid);
            // The returned Guid is the UniqueId of the DataContractBase carried in the response.
            return result.DataContract.UniqueId;
        }

        /// <summary>
        /// AddMessageFlags
        /// </summary>
        /// <param name="request">AddMessageFlagsRequest object</param>
        /// <returns>AddMessageFlagsResponse object</returns>
        public AddMessageFlagsResponse AddMessageFlags(AddMessageFlagsRequest request)
        {
            // Operations returning a reference type use null as the inactive result; otherwise
            // they repeat the guard, repair, execute and re-check steps of AddAddressBookContact
            // with their own request and response types.
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<IMessagingService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<IMessagingService>.Execute<Request<AddMessageFlagsRequest>, Response<AddMessageFlagsResponse>>(ref _client, _container, _client.AddMessageFlags, new Request<AddMessageFlagsRequest> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive)
                return null;
            // Returns the unwrapped payload, not the Response envelope.
            return result.DataContract;
        }

        /// <summary>
        /// ClearFolder
        /// </summary>
        /// <param name="request">ClearFolderRequest object</param>
        /// <returns>ClearFolderResponse object</returns>
        public ClearFolderResponse ClearFolder(ClearFolderRequest request)
        {
            // Null comes back both before the call and after it when the context has gone
            // inactive, so a null result does not tell the caller whether the request reached the
            // service.
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<IMessagingService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<IMessagingService>.Execute<Request<ClearFolderRequest>, Response<ClearFolderResponse>>(ref _client, _container, _client.ClearFolder, new Request<ClearFolderRequest> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;
        }

        /// <summary>
        /// CreateFaxConfiguration
        /// </summary>
        /// <param name="request">ConfigurationFaxDataContract object</param>
        /// <returns>MessagingResponseBase object</returns>
        public MessagingResponseBase CreateFaxConfiguration(Infrastructure.DataContract.Messaging.Fax.ConfigurationFaxDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<IMessagingService>.AutoRepair(ref _client, _container, false);
            // The fax configuration request type is written with its full namespace, and the
            // MessagingResponseBase payload is returned as is.
            var result = ServiceRepair<IMessagingService>.Execute<Request<Infrastructure.DataContract.Messaging.Fax.ConfigurationFaxDataContract>, Response<MessagingResponseBase>>(ref _client, _container, _client.CreateFaxConfiguration, new Request<Infrastructure.DataContract.Messaging.Fax.ConfigurationFaxDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;
        }

        /// <summary>
        /// DeleteAddressBookContact
        /// </summary>
        /// <param name="request">AddressBookContactDataContract object</param>
        public void DeleteAddressBookContact(AddressBookContactDataContract request)
        {
            // Void operations return silently when the context is inactive.
            if (!_userContextSensitive.IsActive)
                return;
            ServiceRepair<IMessagingService>.AutoRepair(ref _client, _container, false);
            // The Response<EmptyDataContract> result is ignored and no post-call check is made,
            // since nothing is handed back; false is passed as the last argument.
            ServiceRepair<IMessagingService>.Execute<Request<AddressBookContactDataContract>, Response<EmptyDataContract>>(ref _client, _container, _client.DeleteAddressBookContact, new Request<AddressBookContactDataContract> { DataContract = request }, false);
        }

        /// <summary>
        /// DeleteMessage
        /// </summary>
        /// <param name="request">DeleteMessageRequest object</param>
        /// <returns>DeleteMessageResponse object</returns>
        public DeleteMessageResponse DeleteMessage(DeleteMessageRequest request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<IMessagingService>.AutoRepair(ref _client, _container, false);
            // The outcome of the deletion is reported only through the DeleteMessageResponse
            // payload, which is null whenever the context is inactive on either side of the call.
            var result = ServiceRepair<IMessagingService>.Execute<Request<DeleteMessageRequest>, Response<DeleteMessageResponse>>(ref _client, _container, _client.DeleteMessage, new Request<DeleteMessageRequest> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;
        }

        /// <summary>
        /// GetAddressBookContacts
        /// </summary>
        /// <param name="request">GetAddressBookContactsDataContract object</param>
        /// <returns>List of AddressBookContactDataContract</returns>
        public List<AddressBookContactDataContract> GetAddressBookContacts(GetAddressBookContactsDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<IMessagingService>.AutoRepair(ref _client, _container, false);
            // The list is taken straight from the response; an inactive context yields null rather
            // than an empty list.
            var result = ServiceRepair<IMessagingService>.Execute<Request<GetAddressBookContactsDataContract>, Response<List<AddressBookContactDataContract>>>(ref _client, _container, _client.GetAddressBookContacts, new Request<GetAddressBookContactsDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;
        }

        /// <summary>
        /// GetFolders
        /// </summary>
        /// <param name="request">GetFoldersRequest object</param>
        /// <returns>GetFoldersResponse object</returns>
        public GetFoldersResponse GetFolders(GetFoldersRequest request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<IMessagingService>.AutoRepair(ref _client, _container, false);
            // The GetFoldersResponse payload is passed through untouched.
            var result = ServiceRepair<IMessagingService>.Execute<Request<GetFoldersRequest>, Response<GetFoldersResponse>>(ref _client, _container, _client.GetFolders, new Request<GetFoldersRequest> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;
        }

        /// <summary>
        /// GetMessage
        /// </summary>
        /// <param name="request">GetMessageRequest object</param>
        /// <returns>GetMessageResponse object</returns>
        public GetMessageResponse GetMessage(GetMessageRequest request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<IMessagingService>.AutoRepair(ref _client, _container, false);
            // Same guard and repair steps; the GetMessageResponse payload is returned unchanged.
            var result = ServiceRepair<IMessagingService>.Execute<Request<GetMessageRequest>, Response<GetMessageResponse>>(ref _client, _container, _client.GetMessage, new Request<GetMessageRequest> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;
        }

        /// <summary>
        /// GetMessages
        /// </summary>
        /// <param name="request">GetMessagesRequest object</param>
        /// <returns>GetFolderMessagesResponse object</returns>
        public GetFolderMessagesResponse GetMessages(GetMessagesRequest request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<IMessagingService>.AutoRepair(ref _client, _container, false);
            // A GetMessagesRequest is paired here with a GetFolderMessagesResponse reply type.
            var result = ServiceRepair<IMessagingService>.Execute<Request<GetMessagesRequest>, Response<GetFolderMessagesResponse>>(ref _client, _container, _client.GetMessages, new Request<GetMessagesRequest> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;
        }

        /// <summary>
        /// GetPendingMessages
        /// </summary>
        /// <returns>IEnumerable of GetMessageResponse</returns>
        public IEnumerable<GetMessageResponse> GetPendingMessages()
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<IMessagingService>.AutoRepair(ref _client, _container, false);
            // No caller input exists, so a new EmptyDataContract fills the Request wrapper.
            var result = ServiceRepair<IMessagingService>.Execute<Request<EmptyDataContract>, Response<IEnumerable<GetMessageResponse>>>(ref _client, _container, _client.GetPendingMessages, new Request<EmptyDataContract> { DataContract = new EmptyDataContract() }, true);
            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;
        }

        /// <summary>
        /// GetUnreadMessagesTotalCount
        /// </summary>
        /// <returns>GetUnreadMessagesTotalCountResponseDataContract object</returns>
        public Infrastructure.DataContract.Messaging.Fax.GetUnreadMessagesTotalCountResponseDataContract GetUnreadMessagesTotalCount()
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<IMessagingService>.AutoRepair(ref _client, _container, false);
            // Also takes no input; the unread-count reply type is named by its full Fax namespace.
            var result = ServiceRepair<IMessagingService>.Execute<Request<EmptyDataContract>, Response<Infrastructure.DataContract.Messaging.Fax.GetUnreadMessagesTotalCountResponseDataContract>>(ref _client, _container, _client.GetUnreadMessagesTotalCount, new Request<EmptyDataContract> { DataContract = new EmptyDataContract() }, true);
            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;
        }

        /// <summary>
        /// MoveMessage
        /// </summary>
        /// <param name="request">MoveMessageRequest object</param>
        /// <returns>MoveMessageResponse object</returns>
        public MoveMessageResponse MoveMessage(MoveMessageRequest request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<IMessagingService>.AutoRepair(ref _client, _container, false);
            // The MoveMessageResponse payload is returned as is, or null on an inactive context.
            var result = ServiceRepair<IMessagingService>.Execute<Request<MoveMessageRequest>, Response<MoveMessageResponse>>(ref _client, _container, _client.MoveMessage, new Request<MoveMessageRequest> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;
        }

        /// <summary>
        /// PublishNotification
        /// </summary>
        /// <param name="request">PublishNotificationRequest object</param>
        /// <returns>PublishNotificationResponse object</returns>
        public PublishNotificationResponse PublishNotification(PublishNotificationRequest request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<IMessagingService>.AutoRepair(ref _client, _container, false);
            // Notification publishing follows the same path, returning the
            // PublishNotificationResponse payload or null.
            var result = ServiceRepair<IMessagingService>.Execute<Request<PublishNotificationRequest>, Response<PublishNotificationResponse>>(ref _client, _container, _client.PublishNotification, new Request<PublishNotificationRequest> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;
        }

        /// <summary>
        /// RecoverMessages
        /// </summary>
        /// <param name="request">RecoverMessagesRequest object</param>
        /// <returns>RecoverMessagesResponse object</returns>
        public RecoverMessagesResponse RecoverMessages(RecoverMessagesRequest request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<IMessagingService>.AutoRepair(ref _client, _container, false);
            // The RecoverMessagesResponse payload is returned unchanged when the context is still
            // active after the call.
            var result = ServiceRepair<IMessagingService>.Execute<Request<RecoverMessagesRequest>, Response<RecoverMessagesResponse>>(ref _client, _container, _client.RecoverMessages, new Request<RecoverMessagesRequest> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;
        }

        /// <summary>
        /// UpdateAddressBookContact
        /// </summary>
        /// <param name="request">AddressBookContactDataContract object</param>
        /// <returns>Guid object</returns>
        public Guid UpdateAddressBookContact(AddressBookContactDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return default(Guid);
            ServiceRepair<IMessagingService>.AutoRepair(ref _client, _container, false);
            // Mirrors AddAddressBookContact with the same request and response types. The Guid is
            // read from UniqueId of the returned DataContractBase, and default(Guid) is returned
            // on an inactive context.
            var result = ServiceRepair<IMessagingService>.Execute<Request<AddressBookContactDataContract>, Response<DataContractBase>>(ref _client, _container, _client.UpdateAddressBookContact, new Request<AddressBookContactDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive)
                return default(Guid);
            return result.DataContract.UniqueId;
        }

        /// <summary>
        /// UpdateFaxExternalId
        /// </summary>
        /// <param name="request">UpdateFaxExternalIdRequest object</param>
        public void UpdateFaxExternalId(UpdateFaxExternalIdRequest request)
        {
            if (!_userContextSensitive.IsActive)
                return;
            ServiceRepair<IMessagingService>.AutoRepair(ref _client, _container, false);
            // As in DeleteAddressBookContact, the empty response is ignored and false is passed as
            // the last argument.
            ServiceRepair<IMessagingService>.Execute<Request<UpdateFaxExternalIdRequest>, Response<EmptyDataContract>>(ref _client, _container, _client.UpdateFaxExternalId, new Request<UpdateFaxExternalIdRequest> { DataContract = request }, false);
        }

        /// <summary>
        /// UpdateFaxStatus
        /// </summary>
        /// <param name="request">UpdateFaxStatusRequest object</param>
        /// <returns>UpdateFaxStatusResponse object</returns>
        public UpdateFaxStatusResponse UpdateFaxStatus(UpdateFaxStatusRequest request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<IMessagingService>.AutoRepair(ref _client, _container, false);
            // The UpdateFaxStatusResponse payload is returned unchanged, or null on an inactive
            // context.
            var result = ServiceRepair<IMessagingService>.Execute<Request<UpdateFaxStatusRequest>, Response<UpdateFaxStatusResponse>>(ref _client, _container, _client.UpdateFaxStatus, new Request<UpdateFaxStatusRequest> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;
        }

        /// <summary>
        /// UpdatePatientLink
        /// </summary>
        /// <param name="request">UpdatePatientLinkRequest object</param>
        /// <returns>MessagingResponseBase object</returns>
        public MessagingResponseBase UpdatePatientLink(UpdatePatientLinkRequest request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<IMessagingService>.AutoRepair(ref _client, _container, false);
            // UpdatePatientLink, like CreateFaxConfiguration, returns a MessagingResponseBase
            // payload.
            var result = ServiceRepair<IMessagingService>.Execute<Request<UpdatePatientLinkRequest>, Response<MessagingResponseBase>>(ref _client, _container, _client.UpdatePatientLink, new Request<UpdatePatientLinkRequest> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;
        }



        #region ISimpleClientUpdatableUserContext

        /// <summary>
        /// Resets the user context.
        /// </summary>
        public void ResetUserContext()
        {
            // Nothing happens when no client exists.
            if (_client != null)
            {
                // Only an opened proxy is closed and replaced; in any other communication state,
                // such as Created or Faulted, the current client stays in place. The cast requires
                // the proxy to implement ICommunicationObject.
                if (((ICommunicationObject)_client).State == CommunicationState.Opened)
                {
                    ((ICommunicationObject)_client).Close();
                    // Resolves a replacement from the container once Close has returned.
                    InitializeClient();
                }
            }
        }

        #endregion
    }
}
