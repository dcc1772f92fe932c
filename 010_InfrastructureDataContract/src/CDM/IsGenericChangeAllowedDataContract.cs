using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Generic change allowed request
    /// </summary>
    [DataContract]
    public class IsGenericChangeAllowedDataContract
    {
        /// <summary>
        /// Gets or sets the first product to compare
        /// </summary>
        [DataMember]
        public Guid ProductUniqueId1 { get; set; }
        
        /// <summary>
        /// Gets or sets the second product to compare
        /// </summary>
        [DataMember]
        public Guid ProductUniqueId2 { get; set; }
    }
}
