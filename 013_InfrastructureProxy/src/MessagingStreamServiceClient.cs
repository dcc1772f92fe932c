/*
 * Exposes the attachment, send and store operations of IMessagingStreamService on a channel
 * supplied by the CredentialChannel base, which is built from a service-call-manager factory and a
 * credential provider. Each operation hands the matching method on the base's Channel, together
 * with its request, to the base's Execute helper and returns what Execute returns. EndPointAddress
 * maps straight onto the base's Endpoint address.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;
using Infrastructure.Common.Interfaces;
using Infrastructure.Common.Service;
using Infrastructure.DataContract.Messaging;
using Infrastructure.Interface;

namespace Infrastructure.Proxy
{
    /// <summary>
    /// MessagingStreamServiceClient Class
    /// </summary>
    internal class MessagingStreamServiceClient
        : CredentialChannel<IMessagingStreamServiceClientChannel>, IEndPointAddress, IMessagingStreamService, IRequestResponseService
    {

        /// <summary>
        /// Takes a factory rather than a single IServiceCallManager, and passes it and the
        /// credential provider unchanged to the base constructor.
        /// </summary>
        public MessagingStreamServiceClient(System.Func<IServiceCallManager> serviceCallManagerFactory,
            IServiceCredentialProvider serviceCredential) : base(serviceCallManagerFactory, serviceCredential)
        {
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
            // Reads the Address of the Endpoint held by the base class.
            get => Endpoint.Address;

            // Writes the new address onto that same Endpoint object.
            set => Endpoint.Address = value;
        }

        #endregion

        /// <summary>
        /// GetAttachment method
        /// </summary>
        /// <param name="request">GetAttachmentRequest object</param>
        /// <returns>GetAttachmentResponse object</returns>
        public GetAttachmentResponse GetAttachment(GetAttachmentRequest request)
        {
            // Channel.GetAttachment is handed to Execute as a delegate together with the request,
            // so the call itself is made inside Execute.
            return Execute<GetAttachmentRequest, GetAttachmentResponse>(Channel.GetAttachment, request);
        }

        /// <summary>
        /// SendMessage
        /// </summary>
        /// <param name="request">SendMessageRequest object</param>
        /// <returns>SendMessageResponse object</returns>
        public SendMessageResponse SendMessage(SendMessageRequest request)
        {
            // SendMessage forwards in the same way, returning Execute's SendMessageResponse
            // directly.
            return Execute<SendMessageRequest, SendMessageResponse>(Channel.SendMessage, request);
        }

        /// <summary>
        /// StoreMessage
        /// </summary>
        /// <param name="request">StoreMessageRequest object</param>
        /// <returns>StoreMessageResponse object</returns>
        public StoreMessageResponse StoreMessage(StoreMessageRequest request)
        {
            return Execute<StoreMessageRequest, StoreMessageResponse>(Channel.StoreMessage, request);
        }
    }
}
