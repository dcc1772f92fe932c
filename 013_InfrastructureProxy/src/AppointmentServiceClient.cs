#pragma warning disable 1591
  
namespace Infrastructure.Proxy
{
    using System;
    using System.ServiceModel;
    using Infrastructure.Common.Interfaces;
    using Infrastructure.Common.Service;
    using Infrastructure.DataContract.Message;
    using Infrastructure.Interface;

    using Pharmacy.DataContract.Agenda;
    using Infrastructure.DataContract.Common;
    using System.Collections.Generic;
    
    /// <summary>
    /// The interfaces let callers reach the endpoint address, the appointment operations and the
    /// request/response contract through this one instance; the class itself is internal.
    /// </summary>
    internal class AppointmentServiceClient : CredentialChannel<IAppointmentServiceClientChannel>, IEndPointAddress, IAppointmentService, IRequestResponseService
    {
        /// <summary>
        /// Both arguments go to the base unchanged. The call-manager dependency arrives as a
        /// factory, so this class never holds an instance of it.
        /// </summary>
        public AppointmentServiceClient(Func<IServiceCallManager> serviceCallManagerFactory, IServiceCredentialProvider serviceCredential)
            : base(serviceCallManagerFactory, serviceCredential)
        {
        }

        /// <summary>
        /// Reads and writes go straight to the base class's Endpoint, so this property never keeps
        /// a separate copy of the address.
        /// </summary>
        public EndpointAddress EndPointAddress 
        {
            get
            {
                return Endpoint.Address;
            }

            set
            {
                Endpoint.Address = value;
            }
        }

        public Response<EmptyDataContract> AddAppointment(Request<AppointmentDataContract> request)
        {
            // Channel.AddAppointment is turned into a delegate at the moment this method runs. The
            // delegate is therefore bound to whatever channel instance the base exposes at that
            // call, not one captured earlier. The same holds for every forwarding method below.
            return Execute<Request<AppointmentDataContract>, Response<EmptyDataContract>>(Channel.AddAppointment, request);
        }

        public Response<EmptyDataContract> AddOccurrenceException(Request<OccurrenceExceptionDataContract> request)
        {
            return Execute<Request<OccurrenceExceptionDataContract>, Response<EmptyDataContract>>(Channel.AddOccurrenceException, request);
        }

        public Response<EmptyDataContract> BatchCreateTimeSlot(Request<BatchCreateTimeSlotDataContract> request)
        {
            return Execute<Request<BatchCreateTimeSlotDataContract>, Response<EmptyDataContract>>(Channel.BatchCreateTimeSlot, request);
        }

        public Response<EmptyDataContract> BatchDeleteTimeSlot(Request<BatchDeleteTimeSlotDataContract> request)
        {
            return Execute<Request<BatchDeleteTimeSlotDataContract>, Response<EmptyDataContract>>(Channel.BatchDeleteTimeSlot, request);
        }

        /// <summary>
        /// Unlike the other mutating calls, which return EmptyDataContract, delete sends only the
        /// appointment's Guid. Its response carries an AppointmentDataContract.
        /// </summary>
        public Response<AppointmentDataContract> DeleteAppointment(Request<Guid> request)
        {
            return Execute<Request<Guid>, Response<AppointmentDataContract>>(Channel.DeleteAppointment, request);
        }

        public Response<EmptyDataContract> DismissReminder(Request<AppointmentNotificationDataContract> request)
        {
            return Execute<Request<AppointmentNotificationDataContract>, Response<EmptyDataContract>>(Channel.DismissReminder, request);
        }

        public Response<EmptyDataContract> EditAppointment(Request<AppointmentDataContract> request)
        {
            return Execute<Request<AppointmentDataContract>, Response<EmptyDataContract>>(Channel.EditAppointment, request);
        }

        public Response<EmptyDataContract> EditOccurrenceException(Request<OccurrenceExceptionDataContract> request)
        {
            return Execute<Request<OccurrenceExceptionDataContract>, Response<EmptyDataContract>>(Channel.EditOccurrenceException, request);
        }

        public Response<AppointmentSummaryDataContract[]> GetAgendaAppointments(Request<GetAgendaAppointmentsRequestDataContract> request)
        {
            return Execute<Request<GetAgendaAppointmentsRequestDataContract>, Response<AppointmentSummaryDataContract[]>>(Channel.GetAgendaAppointments, request);
        }

        public Response<AppointmentDataContract> GetAppointment(Request<Guid> request)
        {
            return Execute<Request<Guid>, Response<AppointmentDataContract>>(Channel.GetAppointment, request);
        }

        /// <summary>
        /// Takes any enumerable of Guids. All the ids travel in one request, and a single
        /// collection contract comes back rather than one response per id.
        /// </summary>
        public Response<AppointmentsCollectionDataContract> GetAppointmentList(Request<IEnumerable<Guid>> request)
        {
            return Execute<Request<IEnumerable<Guid>>, Response<AppointmentsCollectionDataContract>>(Channel.GetAppointmentList, request);
        }

        public Response<IEnumerable<AppointmentNotificationDataContract>> GetAppointmentNotifications(Request<GetAppointmentNotificationsRequestDataContract> request)
        {
            return Execute<Request<GetAppointmentNotificationsRequestDataContract>, Response<IEnumerable<AppointmentNotificationDataContract>>>(Channel.GetAppointmentNotifications, request);
        }

        /// <summary>
        /// This operation has no input, so the request wraps an EmptyDataContract; the string
        /// result is returned as the service sends it.
        /// </summary>
        public Response<string> GetAppointmentWebsite(Request<EmptyDataContract> request)
        {
            return Execute<Request<EmptyDataContract>, Response<string>>(Channel.GetAppointmentWebsite, request);
        }

        public Response<IEnumerable<PatientAppointmentReminderDataContract>> GetPatientAppointmentReminders(Request<GetPatientAppointmentRemindersRequestDataContract> request)
        {
            return Execute<Request<GetPatientAppointmentRemindersRequestDataContract>, Response<IEnumerable<PatientAppointmentReminderDataContract>>>(Channel.GetPatientAppointmentReminders, request);
        }

        public Response<IEnumerable<PatientAppointmentSummaryDataContract>> GetPatientVaccinationsSummary(Request<GetPatientVaccinationsSummaryRequestDataContract> request)
        {
            return Execute<Request<GetPatientVaccinationsSummaryRequestDataContract>, Response<IEnumerable<PatientAppointmentSummaryDataContract>>>(Channel.GetPatientVaccinationsSummary, request);
        }

        public Response<EmptyDataContract> LinkPatientToAppointment(Request<LinkPatientToAppointmentRequestDataContract> request)
        {
            return Execute<Request<LinkPatientToAppointmentRequestDataContract>, Response<EmptyDataContract>>(Channel.LinkPatientToAppointment, request);
        }

        public Response<EmptyDataContract> ResendVirtualVisitPatientInvitation(Request<Guid> request)
        {
            return Execute<Request<Guid>, Response<EmptyDataContract>>(Channel.ResendVirtualVisitPatientInvitation, request);
        }

        public Response<EmptyDataContract> SnoozeReminder(Request<SnoozeReminderDataContract> request)
        {
            return Execute<Request<SnoozeReminderDataContract>, Response<EmptyDataContract>>(Channel.SnoozeReminder, request);
        }

        /// <summary>
        /// The bool in the response reports the lock outcome. Callers should read it rather than
        /// treat a successful response as a granted lock.
        /// </summary>
        public Response<bool> TryLockTimeSlot(Request<TryLockTimeSlotRequestDataContract> request)
        {
            return Execute<Request<TryLockTimeSlotRequestDataContract>, Response<bool>>(Channel.TryLockTimeSlot, request);
        }

        /// <summary>
        /// Release uses the same request contract as TryLockTimeSlot, so the same request object
        /// can be used to lock and then release a slot. The bool reports the release outcome.
        /// </summary>
        public Response<bool> TryReleaseTimeSlot(Request<TryLockTimeSlotRequestDataContract> request)
        {
            return Execute<Request<TryLockTimeSlotRequestDataContract>, Response<bool>>(Channel.TryReleaseTimeSlot, request);
        }
    }
}
