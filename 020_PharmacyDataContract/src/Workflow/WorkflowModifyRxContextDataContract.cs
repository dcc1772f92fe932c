using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// The container for WorkflowModifyRxContext
    /// </summary>
    [DataContract]
    public class WorkflowModifyRxContextDataContract
    {
        /// <summary>
        /// The Prescription Identifier
        /// </summary>
        [DataMember]
        public Guid PrescriptionIdentifier { get; set; }

        /// <summary>
        /// The Service SpecificUniqueId
        /// </summary>
        [DataMember]
        public Guid PrescriptionServiceSpecificUniqueId { get; set; }

        /// <summary>
        /// Identifies the specific prescription rx number
        /// </summary>
        [DataMember]
        public long RxNumber { get; set; }

        /// <summary>
        /// Identifies the specific prescription tx number
        /// </summary>
        [DataMember]
        public long TxNumber { get; set; }

        /// <summary>
        /// The TransferPrescriptionContext
        /// </summary>
        [DataMember]
        public WorkflowTransferPrescriptionContextDataContract TransferPrescriptionContext { get; set; }
    }
}
