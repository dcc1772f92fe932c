using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.CDM;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Third party supplier Data Contract
    /// </summary>
    [DataContract]
    public class ThirdPartySupplierDataContract : CdmDataContractBase
    {
        /// <summary>
        /// Gets or sets the third party.
        /// </summary>
        [DataMember]
        public ThirdPartyDataContract ThirdParty { get; set; }

        /// <summary>
        /// Gets or sets the supplier.
        /// </summary>
        [DataMember]
        public SupplierDataContract Supplier { get; set; }

        /// <summary>
        /// Gets or sets the code that link suppliers and payers
        /// </summary>
        /// <value>
        /// The supplier code.
        /// </value>
        [DataMember(IsRequired = true)]
        [StandardImportField]
        [Required(AllowEmptyStrings = false, ErrorMessageResourceType = typeof(ThirdPartySupplierDataContractRes), ErrorMessageResourceName = nameof(ThirdPartySupplierDataContractRes.SupplierCodeRequired))]        
        [Display(ResourceType = typeof(ThirdPartySupplierDataContractRes), Name = nameof(ThirdPartySupplierDataContractRes.SupplierCode))]
        [StringLength(50, ErrorMessageResourceType = typeof(ThirdPartySupplierDataContractRes), ErrorMessageResourceName = nameof(ThirdPartySupplierDataContractRes.SupplierCodeMaximumLength))]
        public string SupplierCode { get; set; }
    }
}
