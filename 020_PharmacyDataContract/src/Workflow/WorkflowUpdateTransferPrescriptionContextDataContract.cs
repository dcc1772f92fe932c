using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// Identifies the prescription, service and transfer record to update.
    /// </summary>
    [DataContract]
    public class WorkflowUpdateTransferPrescriptionContextDataContract
    {
        [DataMember]
        public Guid PrescriptionIdentifier { get; set; }

        /// <summary>
        /// Database RXNumber of the prescription specific
        /// </summary>
        [DataMember]
        public long PrescriptionRxNumber { get; set; }

        /// <summary>
        /// Database TxNumber of the prescription service
        /// </summary>
        [DataMember]
        public long PrescriptionTxNumber { get; set; }

        [DataMember]
        public Guid TransferUniqueId { get; set; }

        /// <summary>
        /// PrescriptionServiceUniqueId and PrescriptionUniqueId are separate from the Rx and Tx
        /// numbers above, and callers should fill both forms.
        /// </summary>
        [DataMember]
        public Guid PrescriptionServiceUniqueId { get; set; }

        [DataMember]
        public Guid PrescriptionUniqueId { get; set; }
    }
}
