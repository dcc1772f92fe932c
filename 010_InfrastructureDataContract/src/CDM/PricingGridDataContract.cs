using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Resources.CDM;
using Infrastructure.DataContract.Resources.Validator;
using Infrastructure.DataContract.Validator;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Class Pricing Grid Data Contract
    /// </summary>
    [DataContract]
    public class PricingGridDataContract : CdmDataContractBase
    {
        /// <summary>
        /// Gets or sets the path.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(PricingGridDataContractRes), Name = "Path")]
        [System.ComponentModel.DataAnnotations.Required(ErrorMessageResourceType = typeof(StandardValidationMessage), ErrorMessageResourceName = "FieldIsRequired")]
        [System.ComponentModel.DataAnnotations.StringLength(200, ErrorMessageResourceType = typeof(StandardValidationMessage), ErrorMessageResourceName = "FieldIsOutOfRange")]
        [RecordMeaningful]
        public string Path { get; set; }

        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(PricingGridDataContractRes), Name = "Data")]
        [System.ComponentModel.DataAnnotations.Required(ErrorMessageResourceType = typeof(StandardValidationMessage), ErrorMessageResourceName = "FieldIsRequired")]
        public string Data { get; set; }

        /// <summary>
        /// Gets or sets the Name.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(PricingGridDataContractRes), Name = "Name")]
        [LocalizedStringLengthAttribute(50)]
        public StringDataContract Name { get; set; }

        /// <summary>
        /// Gets or sets the Description.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(PricingGridDataContractRes), Name = "Description")]
        [LocalizedStringLengthAttribute(1000)]
        public StringDataContract Description { get; set; }
    }
}
