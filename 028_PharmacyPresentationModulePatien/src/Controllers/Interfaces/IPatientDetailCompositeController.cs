/*
 * Patient detail operations that mix two calling styles. Create, update, read and delete of
 * incidents, task items, exceptions and appointments return or act synchronously. Existence
 * checks, document listing, pricing policy search and the prescription count report through
 * callbacks.
 */
using System;
using System.ServiceModel;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Error;
using Infrastructure.DataContract.Search;
using Pharmacy.DataContract.Agenda;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.Presentation.Module.Patient.Controllers.Interfaces
{
    public interface IPatientDetailCompositeController
    {
        /// <summary>
        /// The count includes deleted prescriptions, so it can be non-zero even when no active
        /// prescription is shown.
        /// </summary>
        void GetPrescriptionCountIncludingDeleted(Guid patientUniqueId, Action<int> callback);
        void SearchPricingPolicies(PricingPolicySearchCriteriaDataContract dataContract, Action<AggregateSearchResultDataContract<PricingPolicyDataContract>> callback);


        /// <summary>
        /// Create and update share one call; the returned Guid identifies the stored incident.
        /// </summary>
        Guid CreateOrUpdatePatientIncident(PatientIncidentDataContract patientIncident);
        void DeletePatientIncident(PatientIncidentDataContract patientIncident);
        Guid CreateOrUpdateTaskItem(TaskItemDataContract data);
        void DeletePatientTaskItem(TaskItemDataContract taskItem);
        TaskItemDataContract ReadPatientTaskItem(Guid taskItemUniqueId);
        Guid CreateOrUpdateTaskItemException(TaskItemExceptionDataContract data);
        /// <summary>
        /// Returns a plain array synchronously, unlike HasPatientAppointment just below, which
        /// reports a bool through a callback.
        /// </summary>
        AppointmentSummaryDataContract[] GetPatientAppointments(Guid patientUniqueId);
        void HasPatientAppointment(Guid patientUniqueId, Action<bool> callback);
        AppointmentSummaryDataContract[] GetCarePlanNoteAppointments(Guid carePlanNoteUniqueId);
        void DeleteAppointment(AppointmentSummaryDataContract appointment);
        /// <summary>
        /// Follow-ups are task items, keyed here by the care plan note rather than by the patient.
        /// </summary>
        TaskItemCollectionDataContract GetCarePlanNoteFollowUps(Guid carePlanNoteUniqueId);
        void PatientHasFollowUps(Guid patientUniqueId, Action<bool> callback);
        void PatientHasDocuments(Guid patientUniqueId, Action<bool> callback);
        void ReadAllDocumentsForPatient(Guid patientUniqueId, Action<System.Collections.Generic.List<PatientDocumentDataContract>> callback);
    }
}
