using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Printing
{
    /// <summary>
    /// The DataContract attribute marks this type for the data contract serializer, so
    /// the DataMember attribute is used.
    /// </summary>
    [DataContract]
    public class PrintingGroupPatientListParamDataContract : PrintingParamDataContract
    {
        /// <summary>
        /// Gets or sets the group unique identifier.
        /// </summary>
        /// <value>
        /// The group unique identifier.
        /// </value>
        [DataMember]
        public Guid GroupUniqueId { get; set; }
    }
}
