using Pharmacy.DataContract;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Transaction
{
    /// <summary>
    /// Class MarkWorkOrderAsShippedRequestDataContract.
    /// </summary>
    [DataContract]
    public class MarkWorkOrderAsShippedRequestDataContract
    {
        /// <summary>
        /// Gets or sets the work order unique identifier.
        /// </summary>
        /// <value>The work order unique identifier.</value>
        [DataMember]
        public Guid WorkOrderUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the deliveries.
        /// </summary>
        /// <value>The deliveries.</value>
        [DataMember]
        public List<WorkOrderDeliveryDataContract> Deliveries { get; set; }
    }
}
