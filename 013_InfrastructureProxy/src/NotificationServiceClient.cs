/*
 * WCF client for the notification service. It passes a call-manager factory and a credential
 * provider to its CredentialChannel base. It lets callers read and change the endpoint address,
 * and it forwards compliance pack change notifications through the base Execute helper over the
 * channel.
 */
using Infrastructure.Common.Service;
using Infrastructure.DataContract.Message;
using Infrastructure.Interface;
using System;
using System.ServiceModel;
using Infrastructure.Common.Interfaces;
using Pharmacy.DataContract.CompliancePack;
using Infrastructure.DataContract.Common;

namespace Infrastructure.Proxy
{
    class NotificationServiceClient : CredentialChannel<INotificationServiceClientChannel>, IEndPointAddress, INotificationService, IRequestResponseService
    {
        public NotificationServiceClient(Func<IServiceCallManager> serviceCallManagerFactory, IServiceCredentialProvider serviceCredential)
            : base(serviceCallManagerFactory, serviceCredential)
        {
        }

        /// <summary>
        /// Reads and writes the address on the client's own Endpoint, so a change affects channels
        /// created afterwards.
        /// </summary>
        public EndpointAddress EndPointAddress
        {
            get
            {
                return this.Endpoint.Address;
            }

            set
            {
                this.Endpoint.Address = value;
            }
        }

        public Response<EmptyDataContract> PublishCompliancePackChanged(Request<CompliancePackChangedDataContract> request)
        {
            // Channel's method is passed as a delegate, and Execute's response is returned
            // unchanged.
            return this.Execute<Request<CompliancePackChangedDataContract>, Response<EmptyDataContract>>(Channel.PublishCompliancePackChanged, request);
        }
    }
}
