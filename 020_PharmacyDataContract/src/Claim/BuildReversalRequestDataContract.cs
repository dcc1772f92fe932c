/*
 * Carries what is needed to build a claim reversal: the prescription or professional service, the
 * covering claim transaction, an optional forced transaction and a related prescription service.
 * Flags cover forcing a preview, using the old RAMQ number and folding the pharmacist fee into
 * drug cost.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.Claim
{
    [DataContract]
    public class BuildReversalRequestDataContract : DataContractBase
    {
        [DataMember]
        public PrescriptionServiceDataContract PrescriptionService { get; set; }

        [DataMember]
        public Pharmacy.DataContract.ProfessionalService.ProfessionalServiceDataContract ProfessionalService { get; set; }

        [DataMember]
        public BaseClaimTransactionDataContract ClaimTransactionCoverage { get; set; }

        [DataMember]
        public bool ForcePreviewRequest { get; set; }

        /// <summary>
        /// Has the same type as ClaimTransactionCoverage, so the two are told apart only by which
        /// property they are set on.
        /// </summary>
        [DataMember]
        public BaseClaimTransactionDataContract ForcedClaimTransaction { get; set; }

        [DataMember]
        public PrescriptionServiceDataContract RelatedPrescriptionService { get; set; }

        [DataMember]
        public bool UseOldRamqNumber { get; set; }

        [DataMember]
        public bool IncludePharmacistFeeInDrugCost { get; set; }
    }
}
