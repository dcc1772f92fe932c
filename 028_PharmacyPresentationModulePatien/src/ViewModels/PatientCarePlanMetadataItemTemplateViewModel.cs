/*
 * Wraps a care-plan template so it can be inserted as HTML. DroppedHtml returns the template's
 * Text, while category, sub category and dropped text are all null. Only the template name is
 * searchable.
 */
using Infrastructure.DataContract.Formatter;
using Pharmacy.DataContract.LabTest;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Module.Patient.ViewModels.Resources;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary> ViewModel providing the view with data ( templates...) </summary>
    public class PatientCarePlanMetadataItemTemplateViewModel : PatientCarePlanMetadataItemViewModel<CarePlanTemplateDataContract>
    {
        /// <summary>
        /// Takes only the template contract, since every property reads it directly.
        /// </summary>
        public PatientCarePlanMetadataItemTemplateViewModel(CarePlanTemplateDataContract value)
            : base(typeof(PatientCarePlanMetadataItemLabTestViewModel).Name, value)
        {
        }

        /// <summary> Gets the dropped category </summary>
        public override string DroppedCategory => null;

        /// <summary> Gets the dropped sub category </summary>
        public override string DroppedSubCategory => null;

        /// <summary> Gets the dropped text </summary>
        public override string DroppedText => null;

        /// <summary> Gets the dropped html </summary>
        public override string DroppedHtml => _value.Text;

        /// <summary>  Gets the category of the metadata item </summary>
        public override string Category => null;

        /// <summary> Gets the searchable text of the metadata item. </summary>
        public override string SearchableText => TemplateName;

        /// <summary> Gets the TemplateName </summary>
        public string TemplateName => _value.Name;
    }
}
