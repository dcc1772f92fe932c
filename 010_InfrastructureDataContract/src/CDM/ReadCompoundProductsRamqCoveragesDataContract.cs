using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// This data contract is used to transfer data to include
    /// RAMQ teriary coverage by code set into the results.
    /// If no code set is provided it returns all code set.
    /// </summary>
    [DataContract]
    public class ReadCompoundProductsRamqCoveragesDataContract
    {
        /// <summary>
        /// Compound Product Unique Ids
        /// </summary>
        [DataMember]
        public Guid[] ProductUniqueId { get; set; }

        /// <summary>
        /// Indicates if we want to use generic in addition to products.
        /// </summary>
        [DataMember]
        public bool useGenerics { get; set; }

        /// <summary>
        /// ServiceDate
        /// </summary>
        [DataMember]
        public DateTime ServiceDate { get; set; }
    }
}
