using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary> 
    /// The Delete Prescription Service Data Contract
    /// </summary> 
    [DataContract]
    public class DeletePrescriptionServiceDataContract
    {
        /// <summary>
        /// The Prescription Unique Id
        /// </summary>
        [DataMember]
        public Guid PrescriptionUniqueId { get; set; }

        /// <summary>
        /// The PrescriptionRx Unique Id
        /// </summary>
        [DataMember]
        public Guid PrescriptionRxUniqueId { get; set; }

        /// <summary>
        /// The Prescription Service Unique Id
        /// </summary>
        [DataMember]
        public Guid PrescriptionServiceUniqueId { get; set; }

        /// <summary>
        /// The RxNumber
        /// </summary>
        [DataMember]
        public string RxNumber { get; set; }

        /// <summary>
        /// The TxNumber
        /// </summary>
        [DataMember]
        public string TxNumber { get; set; }

        /// <summary>
        /// The Dispensed quantity
        /// </summary>
        [DataMember]
        public decimal DispensedQuantity { get; set; }

        /// <summary>
        /// The Product Name
        /// </summary>
        [DataMember]
        public string ProductName { get; set; }

        /// <summary>
        /// The Medication Strength
        /// </summary>
        [DataMember]
        public string MedicationStrength { get; set; }

        /// <summary>
        /// The Medication Form
        /// </summary>
        [DataMember]
        public string MedicationForm { get; set; }

        /// <summary>
        /// Is the Prescription service selected
        /// </summary>
        [DataMember]
        public bool IsSelected { get; set; }
    }
}
