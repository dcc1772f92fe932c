/*
 * Carries the outcome of a claim on top of the communication response it extends: reference
 * number, authorisation date, per-component amounts authorised, paid and adjusted, monthly
 * coverage figures and the amounts to collect from the patient. The class has no logic; callers
 * fill and read the members directly.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Pharmacy.DataContract.Claim
{
    [DataContract]
    public class ClaimResponseDataContract : CommunicationResponseDataContract
    {
        //following Data are calculated
        [DataMember]
        public long? ReferenceNumber { get; set; }

        [DataMember]
        public DateTime? AutorisationDate { get; set; }

        /// <summary>
        /// Nullable amounts let null, meaning no value was set, stay distinct from an amount of
        /// 0.00.
        /// </summary>
        [DataMember]
        public decimal? DrugCostAuthorized { get; set; }

        [DataMember]
        public decimal? WholesalerMarginAuthorized { get; set; }

        [DataMember]
        public decimal? DrugCostPaid { get; set; }

        [DataMember]
        public decimal? CostUpchargePaid { get; set; }

        [DataMember]
        public decimal? GenericIncentivePaid { get; set; }

        [DataMember]
        public decimal? ProfessionalFeeAuthorized { get; set; }

        [DataMember]
        public decimal? ProfessionalFeePaid { get; set; }

        [DataMember]
        public decimal? CompoundChargePaid { get; set; }

        [DataMember]
        public decimal? SpecialServiceFeePaid { get; set; }

        /// <summary>
        /// The monthly members are separate arrays with no length check, so nothing here keeps
        /// FirstDetailMonth and the decimal arrays the same length or aligned by index.
        /// </summary>
        [DataMember]
        public string[] FirstDetailMonth { get; set; }

        [DataMember]
        public decimal[] MonthlyCoverageAmount { get; set; }

        [DataMember]
        public decimal[] MonthlyFranchise { get; set; }

        [DataMember]
        public decimal[] MonthlyCopay { get; set; }

        [DataMember]
        public decimal[] MonthlyCumulatedContribution { get; set; }

        [DataMember]
        public decimal[] MonthlyResidualAmountBeforeCeiling { get; set; }

        [DataMember]
        public string CalculatedRefillDate { get; set; }

        /// <summary>
        /// Each entry pairs a long with a decimal amount, and nothing here prevents two entries
        /// with the same long.
        /// </summary>
        [DataMember]
        public Tuple<long, decimal>[] AmountAutorizedProducts { get; set; }

        /// <summary>
        /// Used only to for the copay coverage for the DIN free products prices
        /// </summary>
        [DataMember]
        public decimal? CopayToCollect { get; set; }

        [DataMember]
        public decimal? DeductibleToCollect { get; set; }

        [DataMember]
        public decimal? CoInsuranceToCollect { get; set; }

        [DataMember]
        public decimal? PlanPays { get; set; }

        [DataMember]
        public string MessageData { get; set; }

        /// <summary>
        /// The adjustments are nullable like the paid amounts, so a missing adjustment (null) stays
        /// distinct from a zero adjustment.
        /// </summary>
        [DataMember]
        public decimal? DrugCostAdjustment { get; set; }

        [DataMember]
        public decimal? CostUpchargeAdjustement { get; set; }

        [DataMember]
        public decimal? ProfessionalChargeAdjustment { get; set; }

        [DataMember]
        public decimal? CompoundingChargeAdjustment { get; set; }

        [DataMember]
        public decimal? SpecialServiceFeeAdjustment { get; set; }

        /// <summary>
        /// Unlike the amounts, this flag is not nullable and reads false until set, so a response
        /// that never sets it reports that not everything was paid.
        /// </summary>
        [DataMember]
        public bool EverythingPaid { get; set; }
    }
}
