using Pharmacy.Presentation.Module.Patient.ViewModels.Resources;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary>
    ///     Abstract base class for Patient carePlan metadata items like allergy, medical condition.. etc. that can be
    ///     dragged and dropped in the carePlan section.
    /// </summary>
    /// <typeparam name="TValue"> The type of object containing the metadata specific values </typeparam>
    public abstract class PatientCarePlanMetadataItemPatientViewModel<TValue> : PatientCarePlanMetadataItemViewModel<TValue>
    {
        /// <summary> Gets the description of the metadata item. </summary>
        public abstract string Description { get; }

        /// <summary> Gets the effective date of the metadata item. </summary>
        public abstract string EffectiveDate { get; }

        /// <summary> Initialize a new PatientCarePlanMetadataItemPatientViewModel for the given data model instance</summary>
        protected PatientCarePlanMetadataItemPatientViewModel(string name, TValue value)
            : base(name, value)
        {
        }

        /// <summary> Gets the searchable text of the metadata item. </summary>
        public override string SearchableText => Category + Description + EffectiveDate;
    }
}
