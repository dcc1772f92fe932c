/*
 * Fills the shell's patient header from a patient contract. Each Populate call computes one header
 * section and hands it back through its own callback, so the sections can arrive independently.
 * Separately, it records the patient in the user's history list and initializes insurance.
 */
using System;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.Presentation.Module.Patient.Controllers.Interfaces
{
    public interface IShellPatientHeaderController
    {
        void PopulateInsurances(PatientDataContract patient, Action<ShellPatientHeaderInsurances> callback);
        void PopulateMedicalConditions(PatientDataContract patient, Action<ShellPatientHeaderMedicalConditions> callback);
        void PopulateDispensingOptions(PatientDataContract patient, Action<ShellPatientHeaderDispensingOptions> callback);
        void PopulateClinicalInformations(PatientDataContract patient, Action<ShellPatientHeaderClinicalInformations> callback);
        
        void PopulatePatientNotifications(PatientDataContract patient, Action<ShellPatientHeaderNotifications> callback);
        

        /// <summary>
        /// Takes only the patient's id, not the full contract the Populate calls use.
        /// </summary>
        void AddPatientToUserHistoryList(Guid patientUniqueId);

        void InitializeInsurance();
    }
}
