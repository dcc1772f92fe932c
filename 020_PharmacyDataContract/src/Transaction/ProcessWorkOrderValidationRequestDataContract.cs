using Pharmacy.DataContract;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Transaction
{
    /// <summary>
    /// Class ProcessWorkOrderValidationRequestDataContract.
    /// </summary>
    [DataContract]
    public class ProcessWorkOrderValidationRequestDataContract
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProcessWorkOrderValidationRequestDataContract"/> class.
        /// </summary>
        /// <param name="workOrderUniqueId">The work order unique identifier.</param>
        public ProcessWorkOrderValidationRequestDataContract(Guid workOrderUniqueId)
        {
            // The constructor requires the id. DataContractSerializer does not run constructors
            // when deserializing, so the id then comes from the message.
            WorkOrderUniqueId = workOrderUniqueId;
        }

        /// <summary>
        /// Gets or sets the work order unique identifier.
        /// </summary>
        /// <value>The work order unique identifier.</value>
        [DataMember]
        public Guid WorkOrderUniqueId { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [skip packaging delivery notification if pharmacy default payment].
        /// </summary>
        /// <value><c>true</c> if [skip packaging delivery notification if pharmacy default payment]; otherwise, <c>false</c>.</value>
        [DataMember]
        public bool SkipPackagingDeliveryNotificationIfPharmacyDefaultPayment { get; set; }
        /// <summary>
        /// Indicates that the work order is being validated without the need to collect a signature.
        /// </summary>
        [DataMember]
        public bool ProceededWithoutSignature { get; set; }

    }
}
