/*
 * Presents a professional service as a care-plan metadata item. The dropped text is its subtype
 * name and localized service date. The dropped hyperlink pairs an "Srv:" prefix with the service's
 * UniqueId, and its label combines the clinical-service number resource with the service Number.
 * The category prefers the current description of the subtype's service type and falls back to the
 * localized text of the Type enum, with a null Type becoming its default value.
 */
using Infrastructure.DataContract.Formatter;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.ProfessionalService.Enum;
using Pharmacy.DataContract.ProfessionalService;
using Pharmacy.Presentation.Module.Patient.ViewModels.Resources;
using System;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary> ViewModel providing the view with data (like number, ServiceDate ...) about clinicalservices </summary>
    public class PatientCarePlanMetadataItemClinicalServiceViewModel : PatientCarePlanMetadataItemViewModel<ProfessionalServiceDataContract>
    {
        /// <summary>
        /// Needs no data handler, because every value is read from the service contract itself or
        /// from its formatting helpers.
        /// </summary>
        public PatientCarePlanMetadataItemClinicalServiceViewModel(ProfessionalServiceDataContract value)
            : base(typeof(PatientCarePlanMetadataItemClinicalServiceViewModel).Name, value)
        {
        }

        /// <summary> Gets the  dropped category </summary>
        public override string DroppedCategory => PatientCarePlanMetadataItemViewModel.ClinicalService;

        /// <summary> Gets the sub category of the carePlan item </summary>
        public override string DroppedSubCategory => string.Empty;

        /// <summary> Gets the dropped text </summary>
        public override string DroppedText => $" {ProfessionalServiceSubtype}, {ServiceDate}";

        /// <summary> Gets the  dropped hyperlink </summary>
        public override string DroppedHyperlink => "Srv:" + _value.UniqueId.ToString();

        /// <summary> Gets the text to be displayed in the DroppedHyperlink </summary>
        public override string DroppedHyperlinkText => $@"{PatientCarePlanMetadataItemViewModel.ClinicalServiceNumber} {Number}";

        /// <summary>  Gets the category of the metadata item </summary>
        public override string Category => !string.IsNullOrEmpty(_value.ClinicalServiceSubType?.ClinicalServiceType?.Description?.Current)
                ? _value.ClinicalServiceSubType.ClinicalServiceType.Description.Current
                : _value.Type.GetValueOrDefault().GetLocalizedText();

        /// <summary> Gets the searchable text of the metadata item. </summary>
        public override string SearchableText => Category + Number + ServiceDate + ProfessionalServiceSubtype;

        /// <summary> Gets the number </summary>
        public long Number => _value.Number;

        /// <summary> Gets the service Date </summary>
        public string ServiceDate => _value.ServiceDate.GetLocalizedDate();

        /// <summary> Gets the  ProfessionalServiceSubtype </summary>
        public string ProfessionalServiceSubtype => _value.GetProfessionalServiceName();
    }
}
