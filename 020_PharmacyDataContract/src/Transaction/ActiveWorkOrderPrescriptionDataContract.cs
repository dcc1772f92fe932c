using Pharmacy.DataContract;
using Pharmacy.DataContract.TaskItem;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Transaction
{
    /// <summary>
    /// Class ActiveWorkOrderPrescriptionDataContract.
    /// </summary>
    [DataContract]
    public class ActiveWorkOrderPrescriptionDataContract
    {
        /// <summary>
        /// Gets or sets the prescription identifier.
        /// </summary>
        /// <value>The prescription identifier.</value>
        [DataMember]
        public Guid PrescriptionIdentifier { get; set; }
        /// <summary>
        /// Gets or sets the prescription rx unique identifier.
        /// </summary>
        /// <value>The prescription rx unique identifier.</value>
        [DataMember]
        public Guid PrescriptionRxUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the work order status.
        /// </summary>
        /// <value>The work order status.</value>
        [DataMember]
        public WorkOrderStatus WorkOrderStatus { get; set; }

        /// <summary>
        /// Gets or sets the task item unique identifier.
        /// </summary>
        /// <value>The task item unique identifier.</value>
        [DataMember]
        public Guid? TaskItemUniqueId { get; set; }
    }
}
