using Infrastructure.DataContract.Common;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.CDM;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Class ProductThirdPartyProgramDataContract
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
    [DataContractAttribute]
    public class ProductThirdPartyProgramDataContract : CdmDataContractBase
    {
        /// <summary>
        /// Gets or sets the ProductThirdPartyCoverage with the program in question
        /// </summary>
        /// <value>The product third party coverage.</value>
        [DataMember]
        [Display(ResourceType = typeof(ProductThirdPartyProgramDataContractRes),
                 Name = "ProductThirdPartyCoverage")]
        [RecordMeaningful]
        public ProductThirdPartyCoverageDataContract ProductThirdPartyCoverage { get; set; }

        /// <summary>
        /// Gets or sets the Program Special coverage applied to a ProductThirdPartyCoverage
        /// </summary>
        /// <value>The special program.</value>
        [DataMember]
        [Display(ResourceType = typeof(ProductThirdPartyProgramDataContractRes), Name = "SpecialProgram")]
        public SpecialProgramDataContract SpecialProgram { get; set; }
    }
}
