/*
 * Forwards appointment, occurrence-exception, reminder, time-slot, role, appointment-type and
 * patient contact requests from the presentation layer to three service clients. Each client comes
 * from a factory that is invoked on every call. Most methods call the service synchronously and
 * return its result unchanged. Five operations go through static queues instead: a public method
 * hands a parameter, a private worker and a callback to the queue at a fixed index, and the worker
 * makes the actual service call. The queues are static, so every instance of the controller shares
 * them.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.ComponentModel;
using Infrastructure.DataContract.CDM;
using Infrastructure.Proxy;
using Pharmacy.DataContract.Agenda;
using Pharmacy.DataContract.Patient;

#endregion

namespace Pharmacy.Presentation.Controller
{
    public class AppointmentController : IAppointmentController
    {
        /// <summary>
        /// One queue per name, shared across instances. The methods below address them by position
        /// (0 roles, 1 appointment types, 2 agenda, 3 delete, 4 create), so the order of these
        /// names must stay in step with those indexes.
        /// </summary>
        private static readonly List<QueueableController> QueueableControllers = QueueableController.InitList(
            "AppointmentController.ReadAllRoleAsync",
            "AppointmentController.ReadAllAppointmentTypesAsync",
            "AppointmentController.GetAgendaAppointmentsAsync",
            "AppointmentController.BatchDeleteTimeSlots",
            "AppointmentController.BatchCreateTimeSlot");

        /// <summary>
        /// The three fields hold factories rather than clients. Each method invokes its factory
        /// when it runs, so the controller never keeps a client between calls.
        /// </summary>
        private readonly Func<IAppointmentServiceSimpleClient> _appointmentServiceSimpleClient;
        private readonly Func<IPharmacyCdmServiceSimpleClient> _cdmServiceClient;
        private readonly Func<IPatientServiceSimpleClient> _patientClient;

        public AppointmentController(Func<IAppointmentServiceSimpleClient> appointmentServiceSimpleClient, Func<IPharmacyCdmServiceSimpleClient> cdmServiceClient, Func<IPatientServiceSimpleClient> patientClient)
        {
            _appointmentServiceSimpleClient = appointmentServiceSimpleClient;
            _cdmServiceClient = cdmServiceClient;
            _patientClient = patientClient;
        }

        #region Manual Apppointments

        public void AddAppointment(AppointmentDataContract appointmentDataContract)
        {
            // Nothing is returned, and any exception raised by the service client passes straight
            // to the caller because there is no handling here.
            _appointmentServiceSimpleClient.Invoke().AddAppointment(appointmentDataContract);
        }

        public void EditAppointment(AppointmentDataContract appointmentDataContract)
        {
            _appointmentServiceSimpleClient.Invoke().EditAppointment(appointmentDataContract);
        }

        public AppointmentDataContract DeleteAppointment(Guid appointmentUniqueId)
        {
            return _appointmentServiceSimpleClient.Invoke().DeleteAppointment(appointmentUniqueId);
        }

        #endregion

        #region Occurrence Exceptions

        public void AddOccurrenceException(OccurrenceExceptionDataContract occurrenceException)
        {
            _appointmentServiceSimpleClient.Invoke().AddOccurrenceException(occurrenceException);
        }

        public void EditOccurrenceException(OccurrenceExceptionDataContract occurrenceException)
        {
            _appointmentServiceSimpleClient.Invoke().EditOccurrenceException(occurrenceException);
        }

        #endregion

        #region Get Appointments

        public AppointmentDataContract GetAppointment(Guid appointmentUniqueId)
        {
            return _appointmentServiceSimpleClient.Invoke().GetAppointment(appointmentUniqueId);
        }

        public AppointmentsCollectionDataContract GetAppointmentList(IEnumerable<Guid> appointmentUniqueIds)
        {
            return _appointmentServiceSimpleClient.Invoke().GetAppointmentList(appointmentUniqueIds);
        }

        #endregion

        #region Notifications

        public void DismissReminder(AppointmentNotificationDataContract appointmentNotification)
        {
            _appointmentServiceSimpleClient.Invoke().DismissReminder(appointmentNotification);
        }

        public void SnoozeReminder(SnoozeReminderDataContract snoozeReminder)
        {
            _appointmentServiceSimpleClient.Invoke().SnoozeReminder(snoozeReminder);
        }

        #endregion

        /// <summary>
        /// Health professional reads go to the CDM client, not the appointment client.
        /// </summary>
        public HealthProfessionalDataContract ReadHealthProfessional(Guid uniqueId)
        {
            return _cdmServiceClient.Invoke().ReadHealthProfessional(uniqueId);
        }

        public void ResendVirtualVisitPatientInvitation(Guid appointmentUniqueId)
        {
            _appointmentServiceSimpleClient.Invoke().ResendVirtualVisitPatientInvitation(appointmentUniqueId);
        }

        #region ReadAllRoleAsync

        /// <summary>
        /// The parameter is ignored; it exists only so the method fits the one-argument worker
        /// shape the queue takes.
        /// </summary>
        private IEnumerable<RoleDataContract> ReadAllRole(object param)
        {
            return _cdmServiceClient.Invoke().ReadAllRole();
        }

        public void ReadAllRoleAsync(Action<IEnumerable<RoleDataContract>> callback)
        {
            // The type arguments are spelled out because a null parameter gives the compiler
            // nothing to infer the first one from.
            QueueableControllers[0].Enqueue<object, IEnumerable<RoleDataContract>>(null, ReadAllRole, callback);
        }

        #endregion

        public void BatchDeleteTimeSlot(BatchDeleteTimeSlotDataContract request, Action<bool> callback)
        {
            // Queue 3 is the one created for "AppointmentController.BatchDeleteTimeSlots". The
            // method group resolves to the private one-argument overload below, not to this
            // method.
            QueueableControllers[3].Enqueue(request, BatchDeleteTimeSlot, callback);
        }

        /// <summary>
        /// Reports the outcome as a boolean instead of throwing. Any exception from the client,
        /// including one from invoking the factory, is swallowed and becomes false, so the caller
        /// learns only success or failure and never the cause.
        /// </summary>
        private bool BatchDeleteTimeSlot(BatchDeleteTimeSlotDataContract request)
        {
            try
            {
                _appointmentServiceSimpleClient.Invoke().BatchDeleteTimeSlot(request);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public void BatchCreateTimeSlot(BatchCreateTimeSlotDataContract request, Action<bool> callback)
        {
            // Same pattern as the delete: queue 4, with the private one-argument overload as the
            // worker.
            QueueableControllers[4].Enqueue(request, BatchCreateTimeSlot, callback);
        }

        /// <summary>
        /// Mirrors the delete worker: a failure of any kind yields false, and the cause is
        /// discarded.
        /// </summary>
        private bool BatchCreateTimeSlot(BatchCreateTimeSlotDataContract request)
        {
            try
            {
                _appointmentServiceSimpleClient.Invoke().BatchCreateTimeSlot(request);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Unlike the batch operations, lock and release run synchronously, and any service
        /// exception reaches the caller.
        /// </summary>
        public bool TryLockTimeSlot(TryLockTimeSlotRequestDataContract request)
        {
            return _appointmentServiceSimpleClient.Invoke().TryLockTimeSlot(request);
        }

        public bool TryReleaseTimeSlot(TryLockTimeSlotRequestDataContract request)
        {
            return _appointmentServiceSimpleClient.Invoke().TryReleaseTimeSlot(request);
        }

        public void LinkPatientToAppointment(LinkPatientToAppointmentRequestDataContract request)
        {
            _appointmentServiceSimpleClient.Invoke().LinkPatientToAppointment(request);
        }

        /// <summary>
        /// Contact info comes from the patient client, which is the only use of that factory.
        /// </summary>
        public BindingList<ContactInfoDataContract> GetPatientContactInfoCollection(Guid patientUniqueId)
        {
            return _patientClient.Invoke().ReadAllContactInfoForPatient(patientUniqueId);
        }

        public string GetAppointmentWebsite()
        {
            return _appointmentServiceSimpleClient.Invoke().GetAppointmentWebsite();
        }

        public void UpdateOnlineAppointmentPharmacyMessage(ConfigurationsDataContract pharmacyMessageConfigurations)
        {
            // Writes through the CDM client's general configuration call. The method name is the
            // only thing that ties it to the pharmacy message.
            _cdmServiceClient.Invoke().CreateOrUpdateConfigurations(pharmacyMessageConfigurations);
        }

        #region ReadAllAppointmentTypes

        private IEnumerable<AppointmentTypeDataContract> ReadAllAppointmentTypes(object param)
        {
            return _cdmServiceClient.Invoke().ReadAllAppointmentTypes();
        }

        public void ReadAllAppointmentTypesAsync(Action<IEnumerable<AppointmentTypeDataContract>> callback)
        {
            // Queue 1, with explicit type arguments for the same reason as the role read: the
            // parameter is null.
            QueueableControllers[1].Enqueue<object, IEnumerable<AppointmentTypeDataContract>>(null, ReadAllAppointmentTypes, callback);
        }

        #endregion

        #region GetAgendaAppointments

        private IEnumerable<AppointmentSummaryDataContract> GetAgendaAppointments(GetAgendaAppointmentsRequestDataContract request)
        {
            return _appointmentServiceSimpleClient.Invoke().GetAgendaAppointments(request);
        }

        public void GetAgendaAppointmentsAsync(GetAgendaAppointmentsRequestDataContract request, Action<IEnumerable<AppointmentSummaryDataContract>> callback)
        {
            // Queue 2. Here the request itself is the queue parameter, so the type arguments are
            // inferred.
            QueueableControllers[2].Enqueue(request, GetAgendaAppointments, callback);
        }

        #endregion
    }
}
