/*
 * Declares the WCF contract that clients use to manage agenda appointments, their occurrence
 * exceptions, reminders and time slots. Every operation takes a Request<T> envelope and returns a
 * Response<T> envelope. Where nothing needs to be sent or returned, EmptyDataContract fills the
 * payload slot. Time slots have a batch create/delete pair and a try-lock/try-release pair, and
 * both halves of the second pair accept the same request type.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Error;
using Infrastructure.DataContract.Message;
using Pharmacy.DataContract.Agenda;

namespace Infrastructure.Interface
{
    /// <summary>
    /// The interface is exposed as a WCF service contract, the Binding attribute selects the
    /// CyvivexServiceBinding binding type for it, and it extends IRequestResponseService.
    /// </summary>
    [ServiceContract]
    [Binding(BindingAttribute.BindingType.CyvivexServiceBinding)]
    public interface IAppointmentService : IRequestResponseService
    {
        /// <summary>
        /// Each operation declares ValidationJalsavanError as a fault contract, so clients can catch it
        /// as a typed FaultException rather than a generic fault.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> AddAppointment(Request<AppointmentDataContract> appointment);

        /// <summary>
        /// Edit takes the same AppointmentDataContract payload as AddAppointment, so creation and
        /// update share one shape.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> EditAppointment(Request<AppointmentDataContract> appointment);

        /// <summary>
        /// Unlike the other mutating calls, deletion returns an AppointmentDataContract in its
        /// response instead of EmptyDataContract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AppointmentDataContract> DeleteAppointment(Request<Guid> appointmentUniqueId);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> AddOccurrenceException(Request<OccurrenceExceptionDataContract> occurrenceException);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> EditOccurrenceException(Request<OccurrenceExceptionDataContract> occurrenceException);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AppointmentDataContract> GetAppointment(Request<Guid> appointmentUniqueId);

        /// <summary>
        /// Takes a set of appointment identifiers and answers with one collection contract, instead
        /// of needing one GetAppointment call per Guid.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AppointmentsCollectionDataContract> GetAppointmentList(Request<IEnumerable<Guid>> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AppointmentSummaryDataContract[]> GetAgendaAppointments(Request<GetAgendaAppointmentsRequestDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<AppointmentNotificationDataContract>> GetAppointmentNotifications(Request<GetAppointmentNotificationsRequestDataContract> request);

        /// <summary>
        /// The payload is the same notification type that GetAppointmentNotifications returns, so a
        /// notification read from that call can be passed straight back to dismiss it.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> DismissReminder(Request<AppointmentNotificationDataContract> appointmentNotification);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> SnoozeReminder(Request<SnoozeReminderDataContract> snoozeReminder);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<PatientAppointmentReminderDataContract>> GetPatientAppointmentReminders(Request<GetPatientAppointmentRemindersRequestDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> ResendVirtualVisitPatientInvitation(Request<Guid> appointmentUniqueId);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<PatientAppointmentSummaryDataContract>> GetPatientVaccinationsSummary(Request<GetPatientVaccinationsSummaryRequestDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> BatchCreateTimeSlot(Request<BatchCreateTimeSlotDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> BatchDeleteTimeSlot(Request<BatchDeleteTimeSlotDataContract> request);

        /// <summary>
        /// The outcome of the lock attempt comes back as a bool payload inside the response.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> TryLockTimeSlot(Request<TryLockTimeSlotRequestDataContract> request);

        /// <summary>
        /// Uses the same request type as TryLockTimeSlot, so a caller can build one request and
        /// reuse it to release the slot it locked.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> TryReleaseTimeSlot(Request<TryLockTimeSlotRequestDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> LinkPatientToAppointment(Request<LinkPatientToAppointmentRequestDataContract> request);

        /// <summary>
        /// The request carries no data, with EmptyDataContract as its payload, and the result is a
        /// plain string.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<string> GetAppointmentWebsite(Request<EmptyDataContract> request);
    }
}
