/*
 * Declares the appointment and agenda operations available to callers: adding, editing and
 * deleting appointments and occurrence exceptions, reading them back, handling reminders, managing
 * time slots, and reading roles, appointment types and patient contact data. Members that take a
 * callback return void and deliver their results through that callback, while the others return
 * their result directly.
 */
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Agenda;
using Pharmacy.DataContract.Patient;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Pharmacy.Presentation.Controller
{
    public interface IAppointmentController
    {
        void AddAppointment(AppointmentDataContract appointmentDataContract);
        void EditAppointment(AppointmentDataContract appointmentDataContract);
        /// <summary>
        /// Unlike add and edit, delete hands an appointment contract back to the caller.
        /// </summary>
        AppointmentDataContract DeleteAppointment(Guid appointmentUniqueId);

        void AddOccurrenceException(OccurrenceExceptionDataContract occurrenceException);
        void EditOccurrenceException(OccurrenceExceptionDataContract occurrenceException);

        AppointmentDataContract GetAppointment(Guid appointmentUniqueId);
        /// <summary>
        /// Reads several appointments in one call from a set of unique ids.
        /// </summary>
        AppointmentsCollectionDataContract GetAppointmentList(IEnumerable<Guid> appointmentUniqueIds);

        void DismissReminder(AppointmentNotificationDataContract appointmentNotification);
        void SnoozeReminder(SnoozeReminderDataContract snoozeReminder);

        HealthProfessionalDataContract ReadHealthProfessional(Guid uniqueId);

        void ResendVirtualVisitPatientInvitation(Guid appointmentUniqueId);
        void ReadAllRoleAsync(Action<IEnumerable<RoleDataContract>> callback);
        /// <summary>
        /// Batch time slot creation and deletion report a bool through the callback instead of a
        /// return value.
        /// </summary>
        void BatchCreateTimeSlot(BatchCreateTimeSlotDataContract request,Action<bool> callback);
        void BatchDeleteTimeSlot(BatchDeleteTimeSlotDataContract request, Action<bool> callback);

        /// <summary>
        /// Lock and release take the same request type, so the request used to lock a slot can also
        /// be passed to release it.
        /// </summary>
        bool TryLockTimeSlot(TryLockTimeSlotRequestDataContract request);
        bool TryReleaseTimeSlot(TryLockTimeSlotRequestDataContract request);
        void LinkPatientToAppointment(LinkPatientToAppointmentRequestDataContract request);

        BindingList<ContactInfoDataContract> GetPatientContactInfoCollection(Guid patientUniqueId);

        string GetAppointmentWebsite();

        void UpdateOnlineAppointmentPharmacyMessage(ConfigurationsDataContract pharmacyMessageConfigurations);

        void ReadAllAppointmentTypesAsync(Action<IEnumerable<AppointmentTypeDataContract>> callback);
        void GetAgendaAppointmentsAsync(GetAgendaAppointmentsRequestDataContract request, Action<IEnumerable<AppointmentSummaryDataContract>> callback);
    }
}
