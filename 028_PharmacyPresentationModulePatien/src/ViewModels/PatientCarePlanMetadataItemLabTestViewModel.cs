/*
 * Presents a lab result as a care-plan metadata item. The test's current name is both its category
 * and its dropped sub category. The dropped text joins the localized taken date and time, with
 * seconds kept, to the result's display value, for example "<date time> - <value>". SearchableText
 * concatenates category, name, date and value, so the test name appears in it twice.
 */
using Infrastructure.Common.Extension;
using Infrastructure.DataContract.Formatter;
using Pharmacy.DataContract.LabTest;
using Pharmacy.Presentation.Module.Patient.ViewModels.Resources;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary> ViewModel providing the view with data (like Test, TakenDate ...) about the Patient's lab tests </summary>
    public class PatientCarePlanMetadataItemLabTestViewModel : PatientCarePlanMetadataItemViewModel<LabResultDataContract>
    {
        /// <summary>
        /// Takes only the lab result, since no lookups are made.
        /// </summary>
        public PatientCarePlanMetadataItemLabTestViewModel(LabResultDataContract value)
            : base(typeof(PatientCarePlanMetadataItemLabTestViewModel).Name, value)
        {
        }

        /// <summary> Gets the dropped category </summary>
        public override string DroppedCategory => PatientCarePlanMetadataItemViewModel.LaboratoryTestResults;

        /// <summary> Gets the sub category of the carePlan item </summary>
        public override string DroppedSubCategory => _value.LabTestName.Current;

        /// <summary> Gets the dropped text </summary>
        public override string DroppedText => $"{_value.TakenDate.GetLocalizedDateTime(withoutSecondAndMilliSecond: false)} - {_value.DisplayValue()}";

        /// <summary>  Gets the category of the metadata item </summary>
        public override string Category => _value.LabTestName.Current;

        /// <summary> Gets the searchable text of the metadata item. </summary>
        public override string SearchableText => Category + LabTestName + TakenDate + DisplayValue;

        /// <summary> Gets the LabTestName </summary>
        public string LabTestName => _value.LabTestName.Current;

        /// <summary> Gets the TakenDate </summary>
        public string TakenDate => _value.TakenDate.GetLocalizedDateTime(withoutSecondAndMilliSecond: false);

        /// <summary> Gets the DisplayValue </summary>
        public string DisplayValue => _value.DisplayValue();
    }
}
