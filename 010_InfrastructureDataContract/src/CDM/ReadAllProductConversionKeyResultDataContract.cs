using System.Runtime.Serialization;
using System.Collections.Generic;
using Infrastructure.DataContract;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// This class is used to exchange information about the result of the query ReadAllProductConversionKey.
    /// </summary>
    [DataContract]
    public class ReadAllProductConversionKeyResultDataContract
    {
        /// <summary>
        /// Product conversion keys.
        /// </summary>
        [DataMember]
        public IEnumerable<ProductConversionKeyDataContract> ProdutsConversionKeys { get; set; }
    }
}
