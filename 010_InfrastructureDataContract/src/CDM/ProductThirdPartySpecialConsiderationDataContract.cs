using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.CDM;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Define the Data Contract class for Product Third Party Special Consideration
    /// </summary>
    [DataContract]
    public class ProductThirdPartySpecialConsiderationDataContract : CdmDataContractBase
    {
        /// <summary>
        /// Gets or sets the Product Third Party Coverage
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(ProductThirdPartySpecialConsiderationDataContractRes), Name = "ProductThirdPartyCoverage")]
        [RecordMeaningful]
        public ProductThirdPartyCoverageDataContract ProductThirdPartyCoverage { get; set; }

        /// <summary>
        /// Gets or sets the Special Consideration
        /// </summary>
        [DataMember]
        [RecordMeaningful]
        [Display(ResourceType = typeof(ProductThirdPartySpecialConsiderationDataContractRes), Name = "SpecialConsideration")]
        public SpecialConsiderationDataContract SpecialConsideration { get; set; }     
    }
}
