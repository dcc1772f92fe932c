/*
 * Exposes four task-service operations over a credential-aware WCF channel inherited from
 * CredentialChannel. Each operation passes the matching method of the inherited Channel and the
 * caller's request to the inherited Execute, and returns that response as is, so the class adds no
 * logic of its own. The constructor only forwards the call-manager factory and the credential
 * provider to the base.
 */
using System;
using System.ServiceModel;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.ExternalSystem;
using Infrastructure.DataContract.Message;
using Infrastructure.Common.Interfaces;
using Infrastructure.Common.Service;
using Infrastructure.Interface;

namespace Infrastructure.Proxy
{
    internal class TaskServiceClient : CredentialChannel<ITaskServiceClientChannel>, IEndPointAddress, ITaskService, IRequestResponseService
    {
        public TaskServiceClient(Func<IServiceCallManager> serviceCallManagerFactory, IServiceCredentialProvider serviceCredential)
            : base(serviceCallManagerFactory, serviceCredential)
        {
        }

        /// <summary>
        /// Lets callers such as TaskServiceSimpleClient read or change the inherited Endpoint's
        /// address through IEndPointAddress without knowing the channel type.
        /// </summary>
        public EndpointAddress EndPointAddress { get { return Endpoint.Address; } set { Endpoint.Address = value; } }

        public Response<EmptyDataContract> GetPharmacyLinkPatientNotificationRecipients(
            Request<GetPharmacyLinkPatientNotificationRecipientsRequestDataContract> request)
        {
            return Execute<Request<GetPharmacyLinkPatientNotificationRecipientsRequestDataContract>, Response<EmptyDataContract>>(Channel.GetPharmacyLinkPatientNotificationRecipients, request);
        }

        public Response<EmptyDataContract> ManagePaymentCard(Request<ManagePaymentCardRequestDataContract> request)
        {
            return Execute<Request<ManagePaymentCardRequestDataContract>, Response<EmptyDataContract>>(Channel.ManagePaymentCard, request);
        }

        public Response<EmptyDataContract> PharmacyLinkGetUserAccount(Request<GetUserAccountRequestDataContract> request)
        {
            return Execute<Request<GetUserAccountRequestDataContract>, Response<EmptyDataContract>>(Channel.PharmacyLinkGetUserAccount, request);
        }

        /// <summary>
        /// Unlike the other three operations, this one returns Response&lt;DataContractBase&gt;,
        /// and TaskServiceSimpleClient reads its DataContract.UniqueId as the subscription result.
        /// </summary>
        public Response<DataContractBase> SubscribeSMS(Request<SmsRequestDataContract> request)
        {
            return Execute<Request<SmsRequestDataContract>, Response<DataContractBase>>(Channel.SubscribeSMS, request);
        }
    }
}
