/*
 * Presents the patient's age as a care-plan item under the Patient category, with the Age resource
 * as its description and no effective date. DroppedText and Value both compute the formatted age
 * from the date part of BirthDate with the UTC time zone, and they recalculate on every read.
 * BirthDate must have a value, since both properties read Value from it directly.
 */
using System;
using Infrastructure.Common.Helpers;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Module.Patient.ViewModels.Resources;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary> ViewModel providing the view with data (like Value, Description, Category ...) about the Patient's Age </summary>
    public class PatientCarePlanMetadataItemPatientAgeViewModel : PatientCarePlanMetadataItemPatientViewModel<PatientDataContract>
    {
        /// <summary>
        /// Takes the whole patient contract, although only its birth date is read.
        /// </summary>
        public PatientCarePlanMetadataItemPatientAgeViewModel(PatientDataContract value)
            : base(typeof(PatientCarePlanMetadataItemPatientAgeViewModel).Name, value)
        {
        }

        /// <summary> Gets the dropped category </summary>
        public override string DroppedCategory => PatientCarePlanMetadataItemViewModel.Age;

        /// <summary> Gets the sub category of the carePlan item </summary>
        public override string DroppedSubCategory => string.Empty;

        /// <summary> Gets the dropped text </summary>
        public override string DroppedText => Infrastructure.Common.Helpers.BirthDateHelper.CalculateFormattedAge(_value.BirthDate.Value.Date, TimeZoneInfo.Utc, true, null, null);

        /// <summary>  Gets the category of the metadata item </summary>
        public override string Category =>  PatientCarePlanMetadataItemViewModel.Patient;

        /// <summary> Gets the description of the metadata item. </summary>
        public override string Description => PatientCarePlanMetadataItemViewModel.Age;

        /// <summary> Gets the effective date of the metadata item. </summary>
        public override string EffectiveDate => string.Empty;

        /// <summary> Gets the searchable text of the metadata item. </summary>
        public override string SearchableText => Category + Description + EffectiveDate + Value;

        /// <summary> Gets the  Age </summary>
        public string Value => Infrastructure.Common.Helpers.BirthDateHelper.CalculateFormattedAge(_value.BirthDate.Value.Date, TimeZoneInfo.Utc, true, null, null);
    }
}
