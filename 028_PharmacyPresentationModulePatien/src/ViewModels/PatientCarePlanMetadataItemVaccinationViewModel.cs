/*
 * Presents a vaccination as a care-plan metadata item under the Vaccines heading, with the
 * administration date as its effective date. The description is the product description, tagged in
 * parentheses with the Refused or Pending resource text when the status is one of those. Any other
 * status shows the bare product description. DroppedText always joins the localized administration
 * date and the description with " - ", for example "<date> - <product> (<Pending text>)".
 */
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Formatter;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Module.Patient.ViewModels.Resources;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary> ViewModel providing the view with data (like Vaccine, Date ...) about the Patient's vaccinations </summary>
    public class PatientCarePlanMetadataItemVaccinationViewModel : PatientCarePlanMetadataItemPatientViewModel<VaccinationDataContract>
    {
        public PatientCarePlanMetadataItemVaccinationViewModel(VaccinationDataContract value)
            : base(typeof(PatientCarePlanMetadataItemVaccinationViewModel).Name, value)
        {
        }

        /// <summary> Gets the  dropped category </summary>
        public override string DroppedCategory => PatientCarePlanMetadataItemViewModel.Vaccines;

        /// <summary> Gets the sub category of the carePlan item </summary>
        public override string DroppedSubCategory => string.Empty;

        /// <summary> Gets the dropped text </summary>
        public override string DroppedText => $"{_value.AdministrationDate.GetLocalizedDate()} - {Description}";

        /// <summary>  Gets the category of the metadata item </summary>
        public override string Category => PatientCarePlanMetadataItemViewModel.Vaccines;

        /// <summary> Gets the searchable text of the metadata item. </summary>
        public override string SearchableText => Category + Description + EffectiveDate;

        /// <summary> Gets the description of the metadata item. </summary>
        public override string Description
        {
            get
            {
                // Refused is tested before Pending. The tags are resource strings, so they are
                // re-read with everything else after the base raises change notification on a
                // language change.
                return _value.Status == VaccineStatus.Refused
                    ? $"{_value.ProductDescription} ({PatientCarePlanMetadataItemViewModel.Refused})"
                    : _value.Status == VaccineStatus.Pending
                        ? $"{_value.ProductDescription} ({PatientCarePlanMetadataItemViewModel.Pending})"
                        : _value.ProductDescription;
            }
        }

        /// <summary> Gets the effective date of the metadata item. </summary>
        public override string EffectiveDate => _value.AdministrationDate.GetLocalizedDate();
    }
}
