/*
 * Wraps an ITaskService resolved from a Unity container behind plain methods. Each method takes a
 * bare data contract, wraps it in a Request, and then either discards the Response or unpacks it.
 * Every operation first checks the shared user context and does nothing when it is inactive.
 * Otherwise it calls ServiceRepair.AutoRepair and then ServiceRepair.Execute, passing the client
 * field by reference so either helper can replace it. ResetUserContext closes an opened client and
 * resolves a new one from the container, and later calls use that one.
 */
using System;
using System.ServiceModel;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.ExternalSystem;
using Infrastructure.DataContract.Message;
using Infrastructure.Common.Context;
using Infrastructure.Common.Interfaces;
using Infrastructure.Common.Service;
using Infrastructure.Interface;
using Unity;

namespace Infrastructure.Proxy
{
    public class TaskServiceSimpleClient : ITaskServiceSimpleClient, IEndPointAddress, ISimpleClientUpdatableUserContext
    {
        /// <summary>
        /// Not readonly because it is passed by reference to AutoRepair and Execute, and
        /// ResetUserContext reassigns it.
        /// </summary>
        private ITaskService _client;
        private readonly IUnityContainer _container;
        private readonly IUserContextSensitive _userContextSensitive;

        public TaskServiceSimpleClient(IUnityContainer container)
        {
            _container = container;
            // Resolved once and kept; its IsActive flag gates every service call below.
            _userContextSensitive = _container.Resolve<IUserContextSensitive>();
            if (_client == null)
            {
                InitializeClient();
            }
        }

        private void InitializeClient()
        {
            _client = _container.Resolve<ITaskService>();
        }

        /// <summary>
        /// The cast throws InvalidCastException when the resolved ITaskService does not also
        /// implement IEndPointAddress, as TaskServiceClient does.
        /// </summary>
        public EndpointAddress EndPointAddress { get { return ((IEndPointAddress)_client).EndPointAddress; } set { ((IEndPointAddress)_client).EndPointAddress = value; } }

        public void GetPharmacyLinkPatientNotificationRecipients(GetPharmacyLinkPatientNotificationRecipientsRequestDataContract request)
        {
            // With no active user context the call is skipped silently, so the caller gets no
            // error and no request is sent.
            if (!_userContextSensitive.IsActive)
            {
                return;
            }

            ServiceRepair<ITaskService>.AutoRepair(ref _client, _container, false);
            ServiceRepair<ITaskService>.Execute<Request<GetPharmacyLinkPatientNotificationRecipientsRequestDataContract>, Response<EmptyDataContract>>(
                ref _client, _container, _client.GetPharmacyLinkPatientNotificationRecipients, new Request<GetPharmacyLinkPatientNotificationRecipientsRequestDataContract> { DataContract = request }, false);
        }

        public void ManagePaymentCard(ManagePaymentCardRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return;
            }

            ServiceRepair<ITaskService>.AutoRepair(ref _client, _container, false);
            ServiceRepair<ITaskService>.Execute<Request<ManagePaymentCardRequestDataContract>, Response<EmptyDataContract>>(
                ref _client, _container, _client.ManagePaymentCard, new Request<ManagePaymentCardRequestDataContract> { DataContract = request }, false);
        }

        public void PharmacyLinkGetUserAccount(GetUserAccountRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return;
            }

            ServiceRepair<ITaskService>.AutoRepair(ref _client, _container, false);
            ServiceRepair<ITaskService>.Execute<Request<GetUserAccountRequestDataContract>, Response<EmptyDataContract>>(
                ref _client, _container, _client.PharmacyLinkGetUserAccount, new Request<GetUserAccountRequestDataContract> { DataContract = request }, false);
        }

        public Guid SubscribeSMS(SmsRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            ServiceRepair<ITaskService>.AutoRepair(ref _client, _container, false);
            // The final argument is true only here, in the one method of this class that uses the
            // response.
            var response = ServiceRepair<ITaskService>.Execute<Request<SmsRequestDataContract>, Response<DataContractBase>>(
                ref _client, _container, _client.SubscribeSMS, new Request<SmsRequestDataContract> { DataContract = request }, true);

            // IsActive is checked again after the call, so if the context went inactive while the
            // request ran, the caller gets Guid.Empty instead of the returned UniqueId.
            return !_userContextSensitive.IsActive ? Guid.Empty : response.DataContract.UniqueId;
        }

        public void ResetUserContext()
        {
            // Only an opened client is closed and replaced; a client in any other state is kept as
            // it is.
            if (_client != null && ((ICommunicationObject)_client).State == CommunicationState.Opened)
            {
                ((ICommunicationObject)_client).Close();
                InitializeClient();
            }
        }
    }
}
