using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// This data contract is used to transfer data to migrate ThirdPartyProgramInfoForMigration on new product entities for the Product Conversion.
    /// </summary>
    [DataContract]
    public class ProductThirdPartyProgramInfoForConversion
    {
        /// <summary>
        /// The program code.
        /// </summary>
        [DataMember]
        public String ProgramCode { get; set; }

        /// <summary>
        /// The third party unique id.
        /// </summary>
        [DataMember]
        public Guid ThirdPartyUniqueId { get; set; }

        /// <summary>
        /// The product uniques id.
        /// </summary>
        [DataMember]
        public Guid ProductUniqueId { get; set; }
    }
}
