using Pharmacy.DataContract.Ressource;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Claim
{
    /// <summary>
    /// Each flag tells whether that part of the patient's share falls below the waiving threshold.
    /// </summary>
    [DataContract]
    public class WaiveClaimResponseDataContract
    {
        /// <summary>
        /// Return true if the cost paid by the patient is lower than the threshold
        /// </summary>
        [DataMember]
        public bool IsDrugCostWaived { get; set; }

        /// <summary>
        /// Return true if the cost upcharge paid by the patient is lower than the threshold
        /// </summary>
        [DataMember]
        public bool IsCostUpchargeWaived { get; set; }

        /// <summary>
        /// Return true if the professional fee paid by the patient is lower than the threshold
        /// </summary>
        [DataMember]
        public bool IsProfessionalFeeWaived { get; set; }

        /// <summary>
        /// Return true if the compound charge paid by the patient is lower than the threshold
        /// </summary>
        [DataMember]
        public bool IsCompoundChargeWaived { get; set; }

        /// <summary>
        /// Return true if the special services fee paid by the patient is lower than the threshold
        /// </summary>
        [DataMember]
        public bool IsSpecialServicesFeeWaived { get; set; }

        /// <summary>
        /// Return the discount value or the difference to get out of the waiving policy
        /// </summary>
        [DataMember]
        public decimal? Discount { get; set; }
    }
}
