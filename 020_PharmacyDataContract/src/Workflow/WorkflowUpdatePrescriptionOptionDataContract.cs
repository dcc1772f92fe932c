using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// Options applied when a prescription is updated.
    /// </summary>
    [DataContract]
    public class WorkflowUpdatePrescriptionOptionDataContract
    {
        /// <summary>
        /// Null when no work date is set.
        /// </summary>
        [DataMember]
        public DateTime? WorkDate { get; set; }

        /// <summary>
        /// Flag used to know if the pharmacist allowance included in the drug cost or add separetly for refill
        /// </summary>
        [DataMember]
        public bool IncludePharmacistFeeInDrugCost { get; set; }
    }
}
