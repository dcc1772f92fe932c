/*
 * Declares the compliance pack part of the patient controller contract. It covers checking whether
 * a patient has a pack, reading history and layout, listing change records and their diffs, and
 * signing new versions. It also manages notes and pack parameters, and reads print preferences and
 * the last prescription services. Most reads deliver their result through an Action callback. The
 * changes, diff and prescription-service reads each have a parameterless Cancel counterpart. The
 * note and parameter writes take no callback.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Infrastructure.DataContract.Common;
using Pharmacy.DataContract.CompliancePack;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Printing;
using Pharmacy.DataContract.Receipt;

namespace Pharmacy.Presentation.Module.Patient.Controllers.Interfaces
{
    public partial interface IPatientCompliancePackController
    {
        void HasPatientCompliancePack(Guid patientUniqueId, Action<bool> callback);

        void GetPatientCompliancePackHistory(Guid patientUniqueId, Action<List<PatientCompliancePackHistoryDataContract>> callback);

        void GetCompliancePackLayout(GetCompliancePackLayoutRequestDataContract request, Action<CompliancePackLayoutDataContract> callback);

        void GetPatientCompliancePackChanges(GetPatientCompliancePackChangesRequestDataContract request, Action<List<PatientCompliancePackChangeDataContract>> callback);

        /// <summary>
        /// Takes no arguments, so it cannot name a particular request; it pairs with
        /// GetPatientCompliancePackChanges.
        /// </summary>
        void CancelGetPatientCompliancePackChanges();

        /// <summary>
        /// The callback receives an EmptyDataContract, so it signals completion and carries no
        /// data.
        /// </summary>
        void UpdatePatientCompliancePackSignatures(UpdatePatientCompliancePackSignaturesRequestDataContract request, Action<EmptyDataContract> callback);

        void SignNewPatientCompliancePackVersion(SignNewPatientCompliancePackVersionRequestDataContract request, Action<EmptyDataContract> callback);

        void GetPatientCompliancePackChangeDiff(GetPatientCompliancePackChangeDiffRequestDataContract request, Action<PatientCompliancePackChangeDiffDataContract> callback);

        /// <summary>
        /// Counterpart of GetPatientCompliancePackChangeDiff and, like it, takes no request
        /// identifier.
        /// </summary>
        void CancelGetPatientCompliancePackChangeDiff();

        void ReadAllNotesForPatientCompliancePack(Guid patientCompliancePackUniqueId, Action<List<PatientCompliancePackNoteDataContract>> callback);

        /// <summary>
        /// Declares no return value or callback, so the caller gets no identifier for the created
        /// note.
        /// </summary>
        void CreatePatientCompliancePackNote(CreatePatientCompliancePackNoteDataContract dc);

        void UpdatePatientCompliancePackNote(PatientCompliancePackNoteDataContract dc);

        void DeletePatientCompliancePackNote(Guid patientCompliancePackNoteUniqueId);

        void CreateUpdatePatientCompliancePackParameter(PatientCompliancePackDataContract dc);

        /// <summary>
        /// Callback form of the synchronous overload below; both are keyed by the same printing
        /// preference id.
        /// </summary>
        void ReadCompliancePackPrintingPreference(Guid printingPreferenceUniqueId, Action<PrintCompliancePackParamDataContract> callback);

        /// <summary>
        /// Returns synchronously; the compliance pack print dialogs call it on the UI thread while
        /// loading, before they ask for the prescription services.
        /// </summary>
        PrintCompliancePackParamDataContract ReadCompliancePackPrintingPreference(Guid printingPreferenceUniqueId);

        /// <summary>
        /// Takes a list of prescription ids and hands back the matching services list;
        /// CancelGetLastPrescriptionServices is its cancel counterpart.
        /// </summary>
        void GetLastPrescriptionServices(List<Guid> prescriptionIdentifiers, Action<List<PrescriptionServiceDataContract>> callback);

        void CancelGetLastPrescriptionServices();
    }
}
