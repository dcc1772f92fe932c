/*
 * Declares the calls that the patient compliance pack view models use to reach the controller.
 * Most members return nothing and hand their result to a callback delegate, so callers get results
 * later rather than as a return value. A few members, such as the print preparation and printing
 * preference ones, return a value directly. The print view models pair GetLastPrescriptionServices
 * with CancelGetLastPrescriptionServices: they cancel whenever their popup closes. They also call
 * ReadCompliancePackPrintingPreference synchronously while loading.
 */
using Infrastructure.Client;
using Infrastructure.DataContract;
using Pharmacy.DataContract;
using Pharmacy.DataContract.CompliancePack;
using Pharmacy.DataContract.Printing;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container.Event.Prescription;
using Pharmacy.Presentation.PrismEvent;
using System;
using System.Collections.Generic;

namespace Pharmacy.Presentation.Module.Patient.Controllers.Interfaces
{
    public partial interface IPatientCompliancePackController
    {
        #region Methods

        /// <summary>
        /// The lookup is by prescription unique id, not by pack id. The callback defaults to null,
        /// so a caller may leave it out.
        /// </summary>
        void GetPatientCompliancePack(Guid prescriptionUniqueId, Action<PatientCompliancePackDataContract> callback = null);

        void ListPatientCompliancePackDay(Guid patientCompliancePackUniqueId, Action<List<PatientCompliancePackDayDataContract>> callback = null);

        /// <summary>
        /// Takes a list of prescription identifiers and delivers a services list to the callback.
        /// The print view models keep Print disabled until this callback runs.
        /// </summary>
        void GetLastPrescriptionServices(List<PrescriptionIdentifierDataContract> prescriptionIdentifiers, Action<List<PrescriptionServiceDataContract>> callback = null);

        /// <summary>
        /// Takes no arguments, so it refers to whatever GetLastPrescriptionServices request is
        /// outstanding. The print popups call it on every close, including Cancel and application
        /// deactivation.
        /// </summary>
        void CancelGetLastPrescriptionServices();

        void SaveAndPrintCompliancePackDispensing(PatientCompliancePackDataContract patientCompliancePack, List<PatientCompliancePackDayDataContract> patientCompliancePackDays, PublishCompliancePackNewParametersEvent compliancePackPrintParameters);

        void ListPatientActivePrescription(Guid patientUniqueId, Action<List<PrescriptionIdentifierDataContract>> callback = null);

        void SavePatientCompliancePackSchedule(PatientCompliancePackDataContract patientCompliancePack, List<PatientCompliancePackDayDataContract> patientCompliancePackDays, ApplyDosageTimeChangeEvent dosageTimeChangeEventArg, Action callback);

        void PrintEmptyCompliancePack(List<PrescriptionIdentifierDataContract> printingPrescriptionIdentifiers, PublishCompliancePackNewParametersEvent compliancePackPrintParameters, PatientCompliancePackDataContract patientCompliancePack, List<PatientCompliancePackDayDataContract> patientCompliancePackDays);

        /// <summary>
        /// Unlike most members here, the callback has no default and must be supplied. It receives
        /// a list of dispensing history statuses.
        /// </summary>
        void EmptyCompliancePackDispensingPrescription(List<PrescriptionIdentifierDataContract> printingPrescriptionIdentifiers,string reasonTitle, string reasonComment,Action<List<PrescriptionDispensingHistoryStatusDataContract>> callback);

        void CheckEmptyCompliancePackDispensingPrescriptionAllowed(Guid patientUniqueId, Action<bool> callback);

        void GetRxItemLabelLastPrescriptionPerPatient(Guid itemUniqueId, Guid patientUniqueId, Action<RxLabelDetailDataContract> callback);

        void UpdatePrescriptionItemLabelVisibility(PatientCompliancePackDataContract patientCompliancePack, Action<List<PrescriptionItemLabelDataContract>> callback = null);

        /// <summary>
        /// Returns the print event directly rather than through a callback. It takes an IList,
        /// while the matching PrepareForCompliancePackPrint takes a List.
        /// </summary>
        PrintCompliancePackPreparationEvent PrepareForCompliancePackPreparationPrint(IList<PrescriptionIdentifierDataContract> printingPrescriptionIdentifiers, PublishCompliancePackPreparationNewParametersEvent compliancePackPreparationPrintParameters, PatientCompliancePackDataContract patientCompliancePack, List<PatientCompliancePackDayDataContract> patientCompliancePackDays);
        
        void GetPrintCompliancePackPreparationParameters(PatientCompliancePackDataContract patientCompliancePack, Action<bool, string> callback);

        void GetPrintCompliancePackParameters(PatientCompliancePackDataContract patientCompliancePack, Action<bool, string> callback);

        PrintCompliancePackEvent PrepareForCompliancePackPrint(List<PrescriptionIdentifierDataContract> printingPrescriptionIdentifiers, PublishCompliancePackNewParametersEvent compliancePackPrintParameters, PatientCompliancePackDataContract patientCompliancePack, List<PatientCompliancePackDayDataContract> patientCompliancePackDays);

        void GetCompliancePackPickList(Guid patientCompliancePackUniqueId, Action<bool, string, List<PatientCompliancePackPickListDataContract>> callback);

        void GetCompliancePackPickListHtmlDocument(Guid patientCompliancePackUniqueId, Action<bool, string, string> callback);

        /// <summary>
        /// startDate is a string here, not a DateTime. The outcome comes back through a
        /// four-argument callback that includes a Guid.
        /// </summary>
        void CreateDispensingWithoutMedicationsPrescription(Guid patientUniqueId, Guid providerUniqueId, string startDate, bool skipDaysWithoutDose, Action<bool, string, Guid, string> callback);

        void GetPrescriptionWithApplyDefaultDataValuesPrescription(Guid patientUniqueId, Guid providerUniqueId, string startDate, bool skipDaysWithoutDose, Action<bool, string, PrescriptionDataContract> callback);

        ReadCompliancePackPrintingPreferenceRequest CreateCompliancePackPrintingPreferenceRequest();

        /// <summary>
        /// Synchronous. PrintPatientCompliancePackViewModel calls it while loading and uses the
        /// pack's own computed settings when it returns null.
        /// </summary>
        PrintCompliancePackParamDataContract ReadCompliancePackPrintingPreference(Guid compliancePackPrintingTemplateUniqueId);

        #endregion
    }
}
