/*
 * Serializable result of a claim cost adjustment: new prescription cost, professional fee, new
 * total cost, amount claimed, new wholesaler margin and an adjusted flag.
 */
namespace Pharmacy.DataContract.Claim.Ramq
{
    using System.Runtime.Serialization;

    [DataContract]
    public class ClaimAdjustment
    {
        [DataMember]
        public bool IsAdjusted { get; set; }
        [DataMember]
        public decimal NewRxCost { get; set; }
        [DataMember]
        public decimal ProfessionalFee { get; set; }
        [DataMember]
        public decimal NewTotalCost { get; set; }
        [DataMember]
        public decimal AmountClaimed { get; set; }
        [DataMember]
        public decimal NewWholesalerMargin { get; set; }

        /// <summary>
        /// Seeds the result from the actual values: actualRxCostWithoutPpb goes to NewRxCost and
        /// actualRxCost goes to AmountClaimed, and IsAdjusted starts false. DataContractSerializer
        /// does not run constructors, so deserialized instances take every value from the stream.
        /// </summary>
        public ClaimAdjustment(decimal actualRxCostWithoutPpb, decimal actualRxCost, decimal actualProfessionalFee, decimal actualTotalCost,
                                decimal actualWholesalerMargin)
        {
            NewRxCost = actualRxCostWithoutPpb;
            AmountClaimed = actualRxCost;
            ProfessionalFee = actualProfessionalFee;
            NewTotalCost = actualTotalCost;
            NewWholesalerMargin = actualWholesalerMargin;
            IsAdjusted = false;
        }
    }
}
