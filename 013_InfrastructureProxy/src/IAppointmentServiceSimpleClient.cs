/*
 * Declares the appointment operations a proxy client exposes: adding, editing and deleting
 * appointments and occurrence exceptions, batch time-slot changes, reminder dismissal and
 * snoozing, agenda and patient queries, and time-slot locking. Each member takes at most one
 * argument, either a data contract or a Guid, and returns void, a contract, a collection or a
 * bool.
 */
using Pharmacy.DataContract.Agenda;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Infrastructure.Proxy
{
    public interface IAppointmentServiceSimpleClient
    {
        void AddAppointment(AppointmentDataContract request);

        void AddOccurrenceException(OccurrenceExceptionDataContract request);

        void BatchCreateTimeSlot(BatchCreateTimeSlotDataContract request);

        void BatchDeleteTimeSlot(BatchDeleteTimeSlotDataContract request);

        /// <summary>
        /// Unlike AddAppointment and EditAppointment, this returns an AppointmentDataContract
        /// rather than void, and it takes only the appointment Guid.
        /// </summary>
        AppointmentDataContract DeleteAppointment(Guid request);

        void DismissReminder(AppointmentNotificationDataContract request);

        void EditAppointment(AppointmentDataContract request);

        void EditOccurrenceException(OccurrenceExceptionDataContract request);

        AppointmentSummaryDataContract[] GetAgendaAppointments(GetAgendaAppointmentsRequestDataContract request);

        AppointmentDataContract GetAppointment(Guid request);

        AppointmentsCollectionDataContract GetAppointmentList(IEnumerable<Guid> request);

        IEnumerable<AppointmentNotificationDataContract> GetAppointmentNotifications(GetAppointmentNotificationsRequestDataContract request);

        /// <summary>
        /// This is the only member that takes no argument.
        /// </summary>
        string GetAppointmentWebsite();

        IEnumerable<PatientAppointmentReminderDataContract> GetPatientAppointmentReminders(GetPatientAppointmentRemindersRequestDataContract request);

        IEnumerable<PatientAppointmentSummaryDataContract> GetPatientVaccinationsSummary(GetPatientVaccinationsSummaryRequestDataContract request);

        void LinkPatientToAppointment(LinkPatientToAppointmentRequestDataContract request);

        void ResendVirtualVisitPatientInvitation(Guid request);

        void SnoozeReminder(SnoozeReminderDataContract request);

        /// <summary>
        /// TryLockTimeSlot and TryReleaseTimeSlot take the same request type,
        /// TryLockTimeSlotRequestDataContract, and both report their outcome as a bool.
        /// </summary>
        bool TryLockTimeSlot(TryLockTimeSlotRequestDataContract request);

        bool TryReleaseTimeSlot(TryLockTimeSlotRequestDataContract request);
    }
}
