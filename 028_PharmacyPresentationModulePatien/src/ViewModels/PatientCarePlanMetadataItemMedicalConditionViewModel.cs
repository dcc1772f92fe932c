/*
 * Presents a patient's medical condition as a care-plan metadata item under the MedicalConditions
 * heading. The name comes from the CDM medical condition read through CdmDataHandler when the
 * contract has a non-empty item code, and otherwise from the contract's own Name. Description
 * appends the localized condition type in parentheses unless the type is Undefined. DroppedText
 * prefixes the description with the localized active date, or drops the date alone when the
 * description is blank.
 */
using System;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Formatter;
using Infrastructure.DataContract.Helper;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.Module.Patient.ViewModels.Resources;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary> ViewModel providing the view with data (like Description, Category ...) about the Patient's MedicalCondition </summary>
    public class PatientCarePlanMetadataItemMedicalConditionViewModel : PatientCarePlanMetadataItemPatientViewModel<Pharmacy.DataContract.Patient.MedicalConditionDataContract>
    {
        /// <summary>
        /// Cache for the CDM condition. The type name is fully qualified because both the patient
        /// and the CDM namespaces define a MedicalConditionDataContract.
        /// </summary>
        private Infrastructure.DataContract.CDM.MedicalConditionDataContract _medicalCondition;

        private ICdmDataHandler CdmDataHandler { get; }

        public PatientCarePlanMetadataItemMedicalConditionViewModel(Pharmacy.DataContract.Patient.MedicalConditionDataContract value, ICdmDataHandler cdmDataHandler)
            : base(typeof(PatientCarePlanMetadataItemMedicalConditionViewModel).Name, value)
        {
            CdmDataHandler = cdmDataHandler;
        }

        /// <summary>
        /// Reads the CDM condition at most once per successful lookup and caches it. A null item
        /// code or a Guid.Empty UniqueId skips the read. A null result leaves the cache empty, so
        /// later accesses read again.
        /// </summary>
        private Infrastructure.DataContract.CDM.MedicalConditionDataContract CdmMedicalCondition
        {
            get
            {
                if (_medicalCondition != null)
                {
                    return _medicalCondition;
                }

                if (_value.ItemCode != null)
                {
                    if (!_value.ItemCode.UniqueId.Equals(Guid.Empty))
                    {
                        _medicalCondition = CdmDataHandler.ReadMedicalCondition(_value.ItemCode);
                    }
                }
                return _medicalCondition;
            }
        }

        /// <summary>
        /// Uses the CDM condition's current name when one was found, otherwise the name stored on
        /// the patient's contract.
        /// </summary>
        private string DisplayName()
        {
            if (CdmMedicalCondition != null)
            {
                return CdmMedicalCondition.Name.Current;
            }
            return _value.Name;
        }

        /// <summary> Gets the  dropped category </summary>
        public override string DroppedCategory => PatientCarePlanMetadataItemViewModel.MedicalConditions;

        /// <summary> Gets the sub category of the carePlan item </summary>
        public override string DroppedSubCategory => string.Empty;

        /// <summary> Gets the dropped text </summary>
        public override string DroppedText => string.IsNullOrWhiteSpace(Description) 
            ? _value.ActiveDate.GetLocalizedDate() 
            : $"{_value.ActiveDate.GetLocalizedDate()} - {Description}";

        /// <summary>  Gets the category of the metadata item </summary>
        public override string Category => PatientCarePlanMetadataItemViewModel.MedicalConditions;

        /// <summary> Gets the searchable text of the metadata item. </summary>
        public override string SearchableText => Category + Description + EffectiveDate;

        /// <summary> Gets the description of the metadata item. </summary>
        public override string Description =>
            _value.Type == MedicalConditionType.Undefined ? 
            DisplayName() : 
            $"{DisplayName()} ({EnumHelper<MedicalConditionType>.GetLocalizedText(_value.Type)})";

        /// <summary> Gets the effective date of the metadata item. </summary>
        public override string EffectiveDate => _value.ActiveDate.GetLocalizedDate();
    }
}
