using System;
using System.Runtime.Serialization;
using Pharmacy.DataContract.Prescription.Enum;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// Data contract: inputs to update profit
    /// </summary>
    [DataContract]
    public class UpdateProfitsDataContract
    {
        /// <summary>
        /// Start date
        /// </summary>
        [DataMember]
        public DateTime StartDate { get; set; }

        /// <summary>
        /// End date
        /// </summary>
        [DataMember]
        public DateTime EndDate { get; set; }

        /// <summary>
        /// Tolerance
        /// </summary>
        [DataMember]
        public Int32 Tolerance { get; set; }

        /// <summary>
        /// Search Mode
        /// </summary>
        [DataMember]
        public UpdateProfitsSearchMode SearchMode { get; set; }
    }
}
