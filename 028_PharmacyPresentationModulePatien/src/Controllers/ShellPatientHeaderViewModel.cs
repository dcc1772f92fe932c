/*
 * Plain data holders that pair a patient contract with the string lists shown in each section of
 * the shell's patient header. They carry no logic, and every property is settable, so any list may
 * be null until it is assigned.
 */
using System.Collections.Generic;
using Infrastructure.DataContract.Common;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.Presentation.Module.Patient.Controllers
{
    #region ShellPatientHeaderInsurances

    public class ShellPatientHeaderInsurances
    {
        /// <summary>
        /// Active and deactivated insurances are kept in two separate lists rather than one list
        /// with a flag.
        /// </summary>
        public IEnumerable<StringDataContract> Active { get; set; }
        public IEnumerable<StringDataContract> Deactivated { get; set; }
        public PatientDataContract Patient { get; set; }
    }

    #endregion

    #region ShellPatientHeaderMedicalConditions

    public class ShellPatientHeaderMedicalConditions
    {
        public PatientDataContract Patient { get; set; }
        public IEnumerable<StringDataContract> MedicalConditions { get; set; }
        /// <summary>
        /// Holds the full medical condition contracts alongside the display strings in
        /// MedicalConditions; nothing here links the two lists by position.
        /// </summary>
        public IEnumerable<MedicalConditionDataContract> MedicationConditionDataContracts { get; set; }
    }

    #endregion

    #region ShellPatientHeaderDispensingOptions

    public class ShellPatientHeaderDispensingOptions
    {
        public PatientDataContract Patient { get; set; }
        public IEnumerable<StringDataContract> DispensingOptions { get; set; }
    }

    #endregion

    #region ShellPatientHeaderClinicalInformations

    public class ShellPatientHeaderClinicalInformations
    {
        public PatientDataContract Patient { get; set; }
        public IEnumerable<StringDataContract> Allergies { get; set; }
        public IEnumerable<StringDataContract> Intolerances { get; set; }
        public IEnumerable<StringDataContract> OtherRelatedProblems { get; set; }
        /// <summary>
        /// Like the medical condition section, this carries full clinical problem contracts next to
        /// the string lists.
        /// </summary>
        public IEnumerable<ClinicalProblemsDataContract> ClinicalProblems { get; set; }
    }

    #endregion

    #region ShellPatientHeaderNotifications

    public class ShellPatientHeaderNotifications
    {
        public PatientDataContract Patient { get; set; }
        public IEnumerable<StringDataContract> Notifications { get; set; }
    }

    #endregion
}
