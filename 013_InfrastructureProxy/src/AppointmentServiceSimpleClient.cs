/*
 * Wraps the appointment service resolved from the Unity container in a simple client with one
 * method per operation, so callers never build request or response envelopes. Each operation first
 * checks that the user context is active. It then lets ServiceRepair.AutoRepair act on the shared
 * _client field by reference, and passes the operation as a delegate to ServiceRepair.Execute with
 * the argument wrapped in Request<T>. Operations that return a value unwrap
 * Response<T>.DataContract after checking the user context a second time. The _client field is the
 * only mutable state: the repair helpers receive it by reference and ResetUserContext closes and
 * re-resolves it, so each operation reads the field afresh.
 */
#pragma warning disable
using System;
using System.Collections.Generic;
using Unity;
using System.ServiceModel;
using Infrastructure.Common;
using Infrastructure.Common.Context;
using Infrastructure.Common.Service;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Message;
using Pharmacy.DataContract.Agenda;
using Infrastructure.Interface;

namespace Infrastructure.Proxy
{
    public class AppointmentServiceSimpleClient : IAppointmentServiceSimpleClient, IEndPointAddress, ISimpleClientUpdatableUserContext
    {
        /// <summary>
        /// Not readonly: every operation hands it to ServiceRepair by reference and
        /// ResetUserContext reassigns it, so the proxy instance it holds can change over this
        /// object's lifetime.
        /// </summary>
        private IAppointmentService _client;
        private readonly IUnityContainer _container;
        /// <summary>
        /// Resolved once in the constructor; its IsActive flag gates every operation before the
        /// remote call, and again after the call for operations that return a value.
        /// </summary>
        private readonly IUserContextSensitive _userContextSensitive;

        /// <summary>
        /// Both dependencies are resolved immediately, so IUserContextSensitive and
        /// IAppointmentService must already be resolvable from the container when this client is
        /// built; a resolution failure surfaces from this constructor.
        /// </summary>
        public AppointmentServiceSimpleClient(IUnityContainer container)
        {
            _container = container;
            _userContextSensitive = container.Resolve<IUserContextSensitive>();
            // _client is still unassigned at this point, so the service is always resolved during
            // construction.
            if (_client == null)
            {
                InitializeClient();
            }
        }

        /// <summary>
        /// Shared by the constructor and ResetUserContext; whether each call yields a new proxy or
        /// a shared one depends on how IAppointmentService is registered in the container.
        /// </summary>
        private void InitializeClient()
        {
            _client = _container.Resolve<IAppointmentService>();
        }

        public EndpointAddress EndPointAddress
        {
            // Casts whichever instance _client currently holds, so the resolved service must also
            // implement IEndPointAddress or the cast throws InvalidCastException; the address is
            // read from or written to that current instance only.
            get { return ((IEndPointAddress)_client).EndPointAddress; }
            set { ((IEndPointAddress)_client).EndPointAddress = value; }
        }
        public void AddAppointment(AppointmentDataContract request)
        {
            // An inactive user context turns the call into a silent no-op: no request is sent and
            // the caller gets no signal that nothing happened.
            if (!_userContextSensitive.IsActive)
                return;
            // Runs before the argument list of the next line is evaluated, and that matters
            // because _client.AddAppointment binds the delegate to whatever instance _client holds
            // at that moment; repairing first lets the delegate target the repaired instance.
            ServiceRepair<IAppointmentService>.AutoRepair(ref _client, _container, false);
            // The final argument is false here and in every operation that discards the response,
            // and true in every operation that reads Response.DataContract.
            ServiceRepair<IAppointmentService>.Execute<Request<AppointmentDataContract>, Response<EmptyDataContract>>(ref _client, _container, _client.AddAppointment, new Request<AppointmentDataContract> { DataContract = request }, false);

        }
        public void AddOccurrenceException(OccurrenceExceptionDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return;
            ServiceRepair<IAppointmentService>.AutoRepair(ref _client, _container, false);
            ServiceRepair<IAppointmentService>.Execute<Request<OccurrenceExceptionDataContract>, Response<EmptyDataContract>>(ref _client, _container, _client.AddOccurrenceException, new Request<OccurrenceExceptionDataContract> { DataContract = request }, false);

        }
        public void BatchCreateTimeSlot(BatchCreateTimeSlotDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return;
            ServiceRepair<IAppointmentService>.AutoRepair(ref _client, _container, false);
            ServiceRepair<IAppointmentService>.Execute<Request<BatchCreateTimeSlotDataContract>, Response<EmptyDataContract>>(ref _client, _container, _client.BatchCreateTimeSlot, new Request<BatchCreateTimeSlotDataContract> { DataContract = request }, false);

        }
        public void BatchDeleteTimeSlot(BatchDeleteTimeSlotDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return;
            ServiceRepair<IAppointmentService>.AutoRepair(ref _client, _container, false);
            ServiceRepair<IAppointmentService>.Execute<Request<BatchDeleteTimeSlotDataContract>, Response<EmptyDataContract>>(ref _client, _container, _client.BatchDeleteTimeSlot, new Request<BatchDeleteTimeSlotDataContract> { DataContract = request }, false);

        }
        public AppointmentDataContract DeleteAppointment(Guid request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<IAppointmentService>.AutoRepair(ref _client, _container, false);
            // Unlike the other write-style operations, this one returns an
            // AppointmentDataContract, so it passes true and unwraps the response the way the read
            // operations do.
            var result = ServiceRepair<IAppointmentService>.Execute<Request<Guid>, Response<AppointmentDataContract>>(ref _client, _container, _client.DeleteAppointment, new Request<Guid> { DataContract = request }, true);

            // Checked again after the call: if the user context became inactive while the request
            // was in flight, the result is dropped and null is returned, the same as if no call
            // had been made.
            if (!_userContextSensitive.IsActive)
                return null;
            // Dereferences result, so a null response coming back from Execute would throw
            // NullReferenceException here rather than return null.
            return result.DataContract;

        }
        public void DismissReminder(AppointmentNotificationDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return;
            ServiceRepair<IAppointmentService>.AutoRepair(ref _client, _container, false);
            ServiceRepair<IAppointmentService>.Execute<Request<AppointmentNotificationDataContract>, Response<EmptyDataContract>>(ref _client, _container, _client.DismissReminder, new Request<AppointmentNotificationDataContract> { DataContract = request }, false);

        }
        public void EditAppointment(AppointmentDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return;
            ServiceRepair<IAppointmentService>.AutoRepair(ref _client, _container, false);
            ServiceRepair<IAppointmentService>.Execute<Request<AppointmentDataContract>, Response<EmptyDataContract>>(ref _client, _container, _client.EditAppointment, new Request<AppointmentDataContract> { DataContract = request }, false);

        }
        public void EditOccurrenceException(OccurrenceExceptionDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return;
            ServiceRepair<IAppointmentService>.AutoRepair(ref _client, _container, false);
            ServiceRepair<IAppointmentService>.Execute<Request<OccurrenceExceptionDataContract>, Response<EmptyDataContract>>(ref _client, _container, _client.EditOccurrenceException, new Request<OccurrenceExceptionDataContract> { DataContract = request }, false);

        }
        public AppointmentSummaryDataContract[] GetAgendaAppointments(GetAgendaAppointmentsRequestDataContract request)
        {
            // When the context is inactive the caller receives null, not an empty array, so code
            // that iterates the result must check for null first.
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<IAppointmentService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<IAppointmentService>.Execute<Request<GetAgendaAppointmentsRequestDataContract>, Response<AppointmentSummaryDataContract[]>>(ref _client, _container, _client.GetAgendaAppointments, new Request<GetAgendaAppointmentsRequestDataContract> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;

        }
        public AppointmentDataContract GetAppointment(Guid request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<IAppointmentService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<IAppointmentService>.Execute<Request<Guid>, Response<AppointmentDataContract>>(ref _client, _container, _client.GetAppointment, new Request<Guid> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;

        }
        public AppointmentsCollectionDataContract GetAppointmentList(IEnumerable<Guid> request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<IAppointmentService>.AutoRepair(ref _client, _container, false);
            // The id sequence is put into the request exactly as given; this method neither copies
            // nor enumerates it.
            var result = ServiceRepair<IAppointmentService>.Execute<Request<IEnumerable<Guid>>, Response<AppointmentsCollectionDataContract>>(ref _client, _container, _client.GetAppointmentList, new Request<IEnumerable<Guid>> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;

        }
        public IEnumerable<AppointmentNotificationDataContract> GetAppointmentNotifications(GetAppointmentNotificationsRequestDataContract request)
        {
            // As with the other sequence-returning operations, an inactive context yields null
            // rather than an empty sequence.
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<IAppointmentService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<IAppointmentService>.Execute<Request<GetAppointmentNotificationsRequestDataContract>, Response<IEnumerable<AppointmentNotificationDataContract>>>(ref _client, _container, _client.GetAppointmentNotifications, new Request<GetAppointmentNotificationsRequestDataContract> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;

        }
        public string GetAppointmentWebsite()
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<IAppointmentService>.AutoRepair(ref _client, _container, false);
            // The operation takes no input, but the delegate passed to Execute still expects a
            // Request envelope, so an empty data contract is wrapped to fit the shared signature.
            var result = ServiceRepair<IAppointmentService>.Execute<Request<EmptyDataContract>, Response<string>>(ref _client, _container, _client.GetAppointmentWebsite, new Request<EmptyDataContract> { DataContract = new EmptyDataContract() }, true);

            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;

        }
        public IEnumerable<PatientAppointmentReminderDataContract> GetPatientAppointmentReminders(GetPatientAppointmentRemindersRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<IAppointmentService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<IAppointmentService>.Execute<Request<GetPatientAppointmentRemindersRequestDataContract>, Response<IEnumerable<PatientAppointmentReminderDataContract>>>(ref _client, _container, _client.GetPatientAppointmentReminders, new Request<GetPatientAppointmentRemindersRequestDataContract> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;

        }
        public IEnumerable<PatientAppointmentSummaryDataContract> GetPatientVaccinationsSummary(GetPatientVaccinationsSummaryRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<IAppointmentService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<IAppointmentService>.Execute<Request<GetPatientVaccinationsSummaryRequestDataContract>, Response<IEnumerable<PatientAppointmentSummaryDataContract>>>(ref _client, _container, _client.GetPatientVaccinationsSummary, new Request<GetPatientVaccinationsSummaryRequestDataContract> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;

        }
        public void LinkPatientToAppointment(LinkPatientToAppointmentRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return;
            ServiceRepair<IAppointmentService>.AutoRepair(ref _client, _container, false);
            ServiceRepair<IAppointmentService>.Execute<Request<LinkPatientToAppointmentRequestDataContract>, Response<EmptyDataContract>>(ref _client, _container, _client.LinkPatientToAppointment, new Request<LinkPatientToAppointmentRequestDataContract> { DataContract = request }, false);

        }
        public void ResendVirtualVisitPatientInvitation(Guid request)
        {
            if (!_userContextSensitive.IsActive)
                return;
            ServiceRepair<IAppointmentService>.AutoRepair(ref _client, _container, false);
            // Like the other void operations, the Guid is wrapped unchanged and the
            // EmptyDataContract response is ignored, so the caller learns nothing about the
            // outcome beyond the absence of an exception.
            ServiceRepair<IAppointmentService>.Execute<Request<Guid>, Response<EmptyDataContract>>(ref _client, _container, _client.ResendVirtualVisitPatientInvitation, new Request<Guid> { DataContract = request }, false);

        }
        public void SnoozeReminder(SnoozeReminderDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return;
            ServiceRepair<IAppointmentService>.AutoRepair(ref _client, _container, false);
            ServiceRepair<IAppointmentService>.Execute<Request<SnoozeReminderDataContract>, Response<EmptyDataContract>>(ref _client, _container, _client.SnoozeReminder, new Request<SnoozeReminderDataContract> { DataContract = request }, false);

        }
        public bool TryLockTimeSlot(TryLockTimeSlotRequestDataContract request)
        {
            // default(bool) is false, the same value the service can return, so a false result
            // does not by itself show that the service was consulted.
            if (!_userContextSensitive.IsActive)
                return default(bool);
            ServiceRepair<IAppointmentService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<IAppointmentService>.Execute<Request<TryLockTimeSlotRequestDataContract>, Response<bool>>(ref _client, _container, _client.TryLockTimeSlot, new Request<TryLockTimeSlotRequestDataContract> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
                return default(bool);
            // Returns the service's answer only if the context is still active after the call; for
            // example, a true answer that arrives after the context turns inactive is replaced by
            // false at the check above.
            return result.DataContract;

        }
        public bool TryReleaseTimeSlot(TryLockTimeSlotRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return default(bool);
            ServiceRepair<IAppointmentService>.AutoRepair(ref _client, _container, false);
            // Uses the same request type as TryLockTimeSlot and follows the same rules: false when
            // inactive before or after the call, otherwise whatever the service returns.
            var result = ServiceRepair<IAppointmentService>.Execute<Request<TryLockTimeSlotRequestDataContract>, Response<bool>>(ref _client, _container, _client.TryReleaseTimeSlot, new Request<TryLockTimeSlotRequestDataContract> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
                return default(bool);
            return result.DataContract;

        }
        public void ResetUserContext()
        {
            // Only an opened channel is replaced; a null client, or one in any other communication
            // state such as Created, Faulted or Closed, is left in the field unchanged by this
            // method.
            if (_client != null && ((ICommunicationObject)_client).State == CommunicationState.Opened)
            {
                ((ICommunicationObject)_client).Close();
                // Close runs first while _client still refers to the old channel; if Close throws,
                // this line is not reached and the field keeps the old instance. Once the new
                // proxy is resolved, the next operation uses it.
                InitializeClient();
            }
        }
    }
}
