/*
 * Client-side proxy for the messaging service, covering address book contacts, message folders and
 * flags, fax configuration and status, notifications and patient links. It derives from
 * CredentialChannel, which supplies Endpoint, Channel and the Execute helper. The constructor only
 * hands a call manager factory and a credential provider to that base. Each operation adds no
 * logic of its own. It passes the matching Channel method as a delegate, together with the
 * caller's Request, to Execute and returns the Response unchanged. Whatever retry, credential or
 * error handling exists therefore happens in Execute or in the channel, not here.
 */
using Infrastructure.Common.Interfaces;
using Infrastructure.Common.Service;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.Messaging;
using Infrastructure.DataContract.Messaging.Fax;
using Infrastructure.Interface;
using Pharmacy.DataContract.AddressBook;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Infrastructure.Proxy
{
    /// <summary>
    /// Internal, so code outside this assembly reaches it only through the interfaces it
    /// implements, such as IMessagingService and IEndPointAddress.
    /// </summary>
    internal class MessagingServiceClient : 
        CredentialChannel<IMessagingServiceClientChannel>,
        IEndPointAddress,
        IMessagingService,
        IRequestResponseService
    {
        /// <summary>
        /// Maps straight onto the base Endpoint's address, letting code that holds this object only
        /// as IEndPointAddress read or retarget it without knowing the channel type.
        /// </summary>
        public EndpointAddress EndPointAddress
        {
            get { return Endpoint.Address; }
            set { Endpoint.Address = value; }
        }

        /// <summary>
        /// Both arguments are passed unchanged to the base constructor; this class stores neither
        /// and never calls the factory itself.
        /// </summary>
        public MessagingServiceClient(Func<IServiceCallManager> serviceCallManagerFactory, IServiceCredentialProvider serviceCredential)
            : base(serviceCallManagerFactory, serviceCredential)
        { }

        public Response<DataContractBase> AddAddressBookContact(Request<AddressBookContactDataContract> request)
        {
            // The explicit type arguments name the request and response types;
            // Channel.AddAddressBookContact must have exactly that signature for the method group
            // to convert to Execute's delegate parameter, so changing a contract type means
            // changing both.
            return Execute<Request<AddressBookContactDataContract>, Response<DataContractBase>>(
                Channel.AddAddressBookContact, request);
        }

        public Response<AddMessageFlagsResponse> AddMessageFlags(Request<AddMessageFlagsRequest> request)
        {
            return Execute<Request<AddMessageFlagsRequest>, Response<AddMessageFlagsResponse>>(
                Channel.AddMessageFlags, request);
        }

        public Response<ClearFolderResponse> ClearFolder(Request<ClearFolderRequest> request)
        {
            return Execute<Request<ClearFolderRequest>, Response<ClearFolderResponse>>(
                Channel.ClearFolder, request);
        }   

        public Response<MessagingResponseBase> CreateFaxConfiguration(Request<ConfigurationFaxDataContract> request)
        {
            return Execute<Request<ConfigurationFaxDataContract>, Response<MessagingResponseBase>>(
                Channel.CreateFaxConfiguration, request);
        }

        /// <summary>
        /// Deleting a contact yields an EmptyDataContract response, whereas adding and updating one
        /// yield DataContractBase, so callers cannot treat the three contact operations' responses
        /// alike.
        /// </summary>
        public Response<EmptyDataContract> DeleteAddressBookContact(Request<AddressBookContactDataContract> request)
        {
            return Execute<Request<AddressBookContactDataContract>, Response<EmptyDataContract>>(
                Channel.DeleteAddressBookContact, request);
        }

        public Response<DeleteMessageResponse> DeleteMessage(Request<DeleteMessageRequest> request)
        {
            return Execute<Request<DeleteMessageRequest>, Response<DeleteMessageResponse>>(
                Channel.DeleteMessage, request);
        }

        /// <summary>
        /// The response carries a concrete List of contacts, in contrast with GetPendingMessages,
        /// which exposes only an IEnumerable.
        /// </summary>
        public Response<List<AddressBookContactDataContract>> GetAddressBookContacts(Request<GetAddressBookContactsDataContract> request)
        {
            return Execute<Request<GetAddressBookContactsDataContract>, Response<List<AddressBookContactDataContract>>>(
                Channel.GetAddressBookContacts, request);
        }

        public Response<GetFoldersResponse> GetFolders(Request<GetFoldersRequest> request)
        {
            return Execute<Request<GetFoldersRequest>, Response<GetFoldersResponse>>(
                Channel.GetFolders, request);
        }

        public Response<GetMessageResponse> GetMessage(Request<GetMessageRequest> request)
        {
            return Execute<Request<GetMessageRequest>, Response<GetMessageResponse>>(
                Channel.GetMessage, request);
        }

        /// <summary>
        /// The request type is GetMessagesRequest but the response type is
        /// GetFolderMessagesResponse; both must match the channel's GetMessages operation for the
        /// delegate to convert.
        /// </summary>
        public Response<GetFolderMessagesResponse> GetMessages(Request<GetMessagesRequest> request)
        {
            return Execute<Request<GetMessagesRequest>, Response<GetFolderMessagesResponse>>(
                Channel.GetMessages, request);
        }               

        /// <summary>
        /// Takes an empty request because the operation has no parameters; the Request wrapper is
        /// still required by the shared Execute signature.
        /// </summary>
        public Response<IEnumerable<GetMessageResponse>> GetPendingMessages(Request<EmptyDataContract> request)
        {
            return Execute<Request<EmptyDataContract>, Response<IEnumerable<GetMessageResponse>>>(
                Channel.GetPendingMessages, request);
        }        

        public Response<GetUnreadMessagesTotalCountResponseDataContract> GetUnreadMessagesTotalCount(Request<EmptyDataContract> request)
        {
            return Execute<Request<EmptyDataContract>, Response<GetUnreadMessagesTotalCountResponseDataContract>>(
                Channel.GetUnreadMessagesTotalCount, request);
        }

        public Response<MoveMessageResponse> MoveMessage(Request<MoveMessageRequest> request)
        {
            return Execute<Request<MoveMessageRequest>, Response<MoveMessageResponse>>(
                Channel.MoveMessage, request);
        }

        public Response<PublishNotificationResponse> PublishNotification(Request<PublishNotificationRequest> request)
        {
            // Channel is read each time a method runs, so the delegate targets whatever channel
            // the base exposes at that moment rather than one captured at construction.
            return Execute<Request<PublishNotificationRequest>, Response<PublishNotificationResponse>>(
                Channel.PublishNotification, request);
        }

        public Response<RecoverMessagesResponse> RecoverMessages(Request<RecoverMessagesRequest> request)
        {
            return Execute<Request<RecoverMessagesRequest>, Response<RecoverMessagesResponse>>(
                Channel.RecoverMessages, request);
        }

        public Response<DataContractBase> UpdateAddressBookContact(Request<AddressBookContactDataContract> request)
        {
            return Execute<Request<AddressBookContactDataContract>, Response<DataContractBase>>(
                Channel.UpdateAddressBookContact, request);
        }

        public Response<EmptyDataContract> UpdateFaxExternalId(Request<UpdateFaxExternalIdRequest> request)
        {
            return Execute<Request<UpdateFaxExternalIdRequest>, Response<EmptyDataContract>>(
               Channel.UpdateFaxExternalId, request);
        }

        public Response<UpdateFaxStatusResponse> UpdateFaxStatus(Request<UpdateFaxStatusRequest> request)
        {
            return Execute<Request<UpdateFaxStatusRequest>, Response<UpdateFaxStatusResponse>>(
               Channel.UpdateFaxStatus, request);
        }

        /// <summary>
        /// Shares MessagingResponseBase with CreateFaxConfiguration, so both callers get the base
        /// response shape rather than an operation-specific result type.
        /// </summary>
        public Response<MessagingResponseBase> UpdatePatientLink(Request<UpdatePatientLinkRequest> request)
        {
            return Execute<Request<UpdatePatientLinkRequest>, Response<MessagingResponseBase>>(
                Channel.UpdatePatientLink, request);
        }
    }
}
