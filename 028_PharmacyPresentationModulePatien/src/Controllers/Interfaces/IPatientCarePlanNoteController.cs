/*
 * Contract for a patient's care plan notes and related data: care plans and their templates, lab
 * results, professional services, prescription service summaries, medical conditions,
 * appointments, and images attached to notes. Some reads exist in two forms, one delivering
 * results through a callback and one returning them directly, as with GetPatientCarePlanNotes and
 * GetPatientLastestCarePlanNotes. The MedicalConditionDataContract alias points to the
 * Infrastructure CDM type.
 */
using System;
using System.Collections.Generic;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Agenda;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.LabTest;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.ProfessionalService;
using Pharmacy.DataContract.Prescription;
using MedicalConditionDataContract = Infrastructure.DataContract.CDM.MedicalConditionDataContract;

namespace Pharmacy.Presentation.Module.Patient.Controllers.Interfaces {

    public interface IPatientCarePlanNoteController {
        void GetPatientCarePlanNotes(GetPatientCarePlanNotesDataContract getPatientCarePlanNotesDataContract, Action<IEnumerable<CarePlanNoteDataContract>> callback);
        IEnumerable<CarePlanNoteDataContract> GetPatientCarePlanNotes(GetPatientCarePlanNotesDataContract dataContract);
        /// <summary>
        /// This takes only the patient id, unlike GetPatientCarePlanNotes, which takes a request
        /// contract.
        /// </summary>
        void GetPatientCarePlanNotesForAlert(Guid patientUniqueId, Action<IEnumerable<CarePlanNoteDataContract>> callback);

        void SearchExistingCarePlanNames(
            string searchCriteria,
            Action<List<CarePlanDataContract>> callback,
            bool direct);

        /// <summary>
        /// This returns neither a result nor a callback.
        /// </summary>
        void SavePatientCarePlans(SavePatientCarePlansRequestDataContract request);
        void GetPatientLabResults(GetPatientLabResultsDataContract dataContract, Action<IEnumerable<LabResultDataContract>> callback);

        void GetProfessionalServices(GetProfessionalServicesDataContract dataContract,
            Action<ProfessionalServicesDataContract> callback);

        void GetPatientLastestCarePlanNotes(Guid patientUniqueId, Action<IEnumerable<CarePlanNoteDataContract>> callback);
        IEnumerable<CarePlanNoteDataContract> GetPatientLastestCarePlanNotes(Guid patientUniqueId);

        /// <summary>
        /// The callback receives a pair: Item1 holds the notes and Item2 holds the care plans.
        /// </summary>
        void GetAllDetailedCarePlans(Guid patientUniqueId, Action<Tuple<IEnumerable<CarePlanNoteDataContract>, IEnumerable<CarePlanDataContract>>> callback);
        void DeleteAppointment(AppointmentSummaryDataContract appointment);

        void ReadAllCarePlanTemplates(
            Action<IEnumerable<CarePlanTemplateDataContract>> callback);

        Guid CreateCarePlanTemplate(
            CarePlanTemplateDataContract carePlanTemplate);

        Guid UpdateCarePlanTemplate(
            CarePlanTemplateDataContract carePlanTemplate);

        void DeleteCarePlanTemplate(
            CarePlanTemplateDataContract carePlanTemplate);

        void GetSummaryPrescriptionServices(
            GetLastPrescriptionServiceBasicSummaryListDataContract dataContract,
            Action<PrescriptionServiceSummaryDataContract[]> callback);

        /// <summary>
        /// This is a synchronous read keyed by a GuidListDataContract of unique ids, and it returns
        /// the aliased Infrastructure CDM condition type.
        /// </summary>
        IEnumerable<MedicalConditionDataContract> ReadListOfMedicalConditions(
            Infrastructure.DataContract.Common.GuidListDataContract uniqueIds);

        void AttachCarePlanNoteImages(CarePlanNoteAttachedImagesDataContract images);
        void DetachCarePlanNoteImages(CarePlanNoteAttachedImagesDataContract images);

        void GetCarePlanNoteAttachedImages(
            Guid carePlanNoteUniqueId,
            Action<FileInfoDataContract[]> callback);

        /// <summary>
        /// This looks images up by file info ids, whereas GetCarePlanNoteAttachedImages looks them
        /// up by note id; both deliver FileInfoDataContract arrays.
        /// </summary>
        void ReadListAttachedImages(IEnumerable<Guid> fileInfoUniqueIds, Action<FileInfoDataContract[]> callback);
        /// <summary>
        /// Despite the void return, the answer arrives through the callback.
        /// </summary>
        void PatientHasCarePlansAsync(Guid patientUniqueId, Action<bool> callback);
	}
}
