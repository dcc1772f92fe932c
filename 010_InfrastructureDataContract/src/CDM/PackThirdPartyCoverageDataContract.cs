using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.CDM;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Pack Third Party Coverage Data Contract
    /// </summary>
    [DataContract]
    public class PackThirdPartyCoverageDataContract : CdmDataContractBase
    {
        /// <summary>
        /// Gets or sets the unique identifier of the pack third party coverage.
        /// </summary>
        [DataMember]
        [NonEmptyGuid]
        [Display(ResourceType = typeof(PackThirdPartyCoverageDataContractRes), Name = "ProductThirdPartyCoverageUniqueId")]
        [RecordMeaningful]
        public Guid ProductThirdPartyCoverageUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the pack unique identifier.
        /// </summary>
        /// <value>
        /// The pack unique identifier.
        /// </value>
        [DataMember]
        [NonEmptyGuid]
        public Guid PackUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the Pack third party coverage.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(PackThirdPartyCoverageDataContractRes), Name = "PackLabel")]
        [DisplayFormat(DataFormatString = "{0:F2}", ApplyFormatInEditMode = true)]
        public decimal Pack { get; set; }

        /// <summary>
        /// Gets or sets the conversion factor.
        /// </summary>
        /// <value>
        /// The conversion factor.
        /// </value>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(PackThirdPartyCoverageDataContractRes), Name = "ConversionFactor")]
        [RegularExpression(@"^[0-9]{1,12}([,.][0-9]{0,12})?$", ErrorMessageResourceType = typeof(PackThirdPartyCoverageDataContractRes), ErrorMessageResourceName = "InvalidConversionFactor")]
        public decimal? ConversionFactor { get; set; }

        /// <summary>
        /// Gets or sets the PIN.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(PackThirdPartyCoverageDataContractRes), Name = "PIN")]
        [RegularExpression(@"^\d{8}$", ErrorMessageResourceType = typeof(PackThirdPartyCoverageDataContractRes), ErrorMessageResourceName = "PinFormat")]
        public string Pin { get; set; }

        /// <summary>
        /// Gets or sets the third party pack code.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(PackThirdPartyCoverageDataContractRes), Name = "ThirdPartyPackCode")]
        [StringLength(25, ErrorMessageResourceType = typeof(PackThirdPartyCoverageDataContractRes), ErrorMessageResourceName = "ThirdPartyPackCode_MaximumLength")]
        public string ThirdPartyPackCode { get; set; }
        
        /// <summary>
        /// Gets or sets the negotiated ceiling.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(PackThirdPartyCoverageDataContractRes), Name = "NegotiatedCeiling")]
        public bool NegotiatedCeiling { get; set; }

        /// <summary>
        /// Gets or sets the third party prescription unit level.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(PackThirdPartyCoverageDataContractRes), Name = "ThirdPartyPrescriptionUnitLevel")]
        public byte? ThirdPartyPrescriptionUnitLevel { get; set; }
    }
}
