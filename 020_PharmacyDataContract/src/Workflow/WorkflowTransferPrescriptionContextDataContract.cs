using System;
using System.Runtime.Serialization;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// The transfer prescription context
    /// </summary>
    [DataContract]
    public class WorkflowTransferPrescriptionContextDataContract
    {
        /// <summary>
        /// The Rx number
        /// </summary>
        [DataMember]
        public long RxNumber { get; set; }

        /// <summary>
        /// The Tx number
        /// </summary>
        [DataMember]
        public long TxNumber { get; set; }

        /// <summary>
        /// The prescription id
        /// </summary>
        [DataMember]
        public Guid PrescriptionIdentifier { get; set; }

        /// <summary>
        /// The original patient
        /// </summary>
        [DataMember]
        public PatientDataContract OriginalPatient { get; set; }

        /// <summary>
        /// The new patient
        /// </summary>
        [DataMember]
        public PatientDataContract NewPatient { get; set; }
    }
}
