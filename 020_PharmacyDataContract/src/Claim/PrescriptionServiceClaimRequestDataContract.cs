using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Pharmacy.DataContract.Claim
{

    [DataContract]
    public class PrescriptionServiceClaimRequestDataContract : BaseClaimRequestDataContract
    {
        [DataMember]
        public PrescriptionServiceDataContract PrescriptionService { get; set; }

        [DataMember]
        public string ForcedInterventionCode { get; set; }

        /// <summary>
        /// A transaction given here is used as the claim transaction instead of one created for the
        /// request.
        /// </summary>
        [DataMember]
        public PrescriptionServiceClaimTransactionDataContract ForcedClaimTransaction { get; set; }
        [DataMember]
        public PrescriptionServiceDataContract RelatedPrescriptionService { get; set; }

        [DataMember]
        public ManualOverrideClaimFieldDataContract ManualOverrideClaimField { get; set; }

        /// <summary>
        /// Carries the compliance pack fee from one coverage to the next so it is claimed only once
        /// across coverages.
        /// </summary>
        [DataMember]
        public CoverageCarryOverFeesDataContract CoverageCarryOverFees { get; set; }

        [DataMember]
        public bool IncludePharmacistFeeInDrugCost { get; set; }
    }

    /// <summary>
    /// A lightweight object used in the Claim Request to carry over value such as Professional fees and Compliance pack fees in order to make sure they are correctly transmit during the other coverages
    /// </summary>
    public class CoverageCarryOverFeesDataContract : ICloneable
    {
        [DataMember]
        public decimal CompliancePackFeeCarryOver { get; set; }
        [DataMember]
        public bool CompliancePackFeeHasBeenClaimed { get; set; }

        /// <summary>
        /// Both members are value types, so this copy is fully independent of the source.
        /// </summary>
        public object Clone()
        {
            return new CoverageCarryOverFeesDataContract
            {
                CompliancePackFeeCarryOver = this.CompliancePackFeeCarryOver,
                CompliancePackFeeHasBeenClaimed = this.CompliancePackFeeHasBeenClaimed
            };
        }
    }
}
