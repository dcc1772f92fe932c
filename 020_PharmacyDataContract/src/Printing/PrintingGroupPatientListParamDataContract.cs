using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Printing
{
    /// <summary>
    /// There is no DataContract attribute, so the serializer's rules for unmarked types apply and
    /// the DataMember attribute is not used.
    /// </summary>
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
