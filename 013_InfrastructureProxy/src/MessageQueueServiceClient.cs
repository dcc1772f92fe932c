/*
 * Adapts the message queue service contract onto a credentialed channel. Each of the five
 * operations takes a typed request and passes the matching operation of the base class's Channel,
 * together with that request, to the inherited Execute. It returns whatever response Execute gives
 * back, unchanged. The endpoint address property reads and writes the base class's Endpoint
 * directly.
 */
using System;
using Infrastructure.Common.Interfaces;
using Infrastructure.Common.Service;
using Infrastructure.DataContract;
using Infrastructure.DataContract.ExternalSystem;
using Infrastructure.Interface;
using Infrastructure.DataContract.Message;

namespace Infrastructure.Proxy
{
    /// <summary>
    /// Internal, so code outside this assembly reaches it only through the interfaces it
    /// implements, such as IMessageQueueService.
    /// </summary>
    internal class MessageQueueServiceClient : CredentialChannel<IMessageQueueServiceClientChannel>, IEndPointAddress, IMessageQueueService, IRequestResponseService
    {
        public MessageQueueServiceClient(Func<IServiceCallManager> serviceCallManagerFactory,
            IServiceCredentialProvider serviceCredential)
            : base(serviceCallManagerFactory, serviceCredential)
        {
        }

        /// <summary>
        /// Nothing is stored here; the address lives on the base channel's Endpoint object, which
        /// the setter changes in place.
        /// </summary>
        public System.ServiceModel.EndpointAddress EndPointAddress
        {
            get { return Endpoint.Address; }
            set { Endpoint.Address = value; }
        }

        #region Implementation of IMessageQueueService

        public Response<DataContractBase> DeleteMessage(Request<DataContractBase> request)
        {
            // The explicit type arguments fix the request and response types that Execute
            // forwards; every operation below follows the same pattern.
            return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteMessage, request);
        }

        public Response<MessageQueueDataContract[]> DequeueMessage(
            Request<DequeueMessageFilterDataContract> request)
        {
            return Execute<Request<DequeueMessageFilterDataContract>, Response<MessageQueueDataContract[]>>(Channel.DequeueMessage, request);
        }

        public Response<MessageQueueDataContract> ReadMessage(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<MessageQueueDataContract>>(Channel.ReadMessage, request);
        }

        /// <summary>
        /// Unlike the other operations, this one answers with an empty contract, so callers get
        /// only the response envelope.
        /// </summary>
        public Response<Infrastructure.DataContract.Common.EmptyDataContract> ResetMessageState(Request<ResetMessageStateDataContract> request)
        {
            return Execute<Request<ResetMessageStateDataContract>, Response<Infrastructure.DataContract.Common.EmptyDataContract>>(Channel.ResetMessageState, request);
        }

        public Response<DataContractBase> UpdateMessage(Request<MessageQueueDataContract> request)
        {
            return Execute<Request<MessageQueueDataContract>, Response<DataContractBase>>(Channel.UpdateMessage, request);
        }

        #endregion
    }
}
