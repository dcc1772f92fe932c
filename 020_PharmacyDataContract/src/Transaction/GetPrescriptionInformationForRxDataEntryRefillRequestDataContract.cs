using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Transaction
{
    /// <summary>
    /// Class GetPrescriptionInformationForRxDataEntryRefillRequestDataContract.
    /// </summary>
    [DataContract]
    public class GetPrescriptionInformationForRxDataEntryRefillRequestDataContract
    {
        /// <summary>
        /// Gets or sets the prescription identifier.
        /// </summary>
        /// <value>The prescription identifier.</value>
        [DataMember]
        public Guid PrescriptionIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the task item unique identifier to exclude for order.
        /// </summary>
        /// <value>The task item unique identifier to exclude for order.</value>
        [DataMember]
        public Guid? TaskItemUniqueIdToExcludeForOrder { get; set; }
    }
}
