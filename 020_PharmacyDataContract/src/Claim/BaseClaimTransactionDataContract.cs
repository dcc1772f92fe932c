/*
 * Holds one claim transaction's serializable state: its sequence, trace and status, the insurer,
 * card and adjudicator details, and each billed cost component with its paid and waived
 * counterpart. It also holds the amounts left to collect, the message codes and texts, and the
 * coverage card. MessageCodesArray unpacks the MessageCodes string on every read. The protected
 * Clone copies every member declared here onto a target instance, and the public Clone wraps it
 * for ICloneable; derived types can call the protected one to fill the members they inherit.
 */
namespace Pharmacy.DataContract.Claim
{
    using Infrastructure.DataContract;
    using Infrastructure.DataContract.CDM;
    using Infrastructure.DataContract.Enum;
    using Pharmacy.DataContract.Patient;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    /// <summary>
    /// KnownType and XmlInclude let the data-contract and XML serializers accept the two listed
    /// subclasses wherever a BaseClaimTransactionDataContract is declared, such as in a collection
    /// typed to the base.
    /// </summary>
    [KnownType(typeof(PrescriptionServiceClaimTransactionDataContract))]
    [XmlInclude(typeof(PrescriptionServiceClaimTransactionDataContract))]
    [KnownType(typeof(ProfessionalServiceClaimTransactionDataContract))]
    [XmlInclude(typeof(ProfessionalServiceClaimTransactionDataContract))]
    public class BaseClaimTransactionDataContract : DataContractBase, ICloneable
    {
        #region Properties

        [DataMember]
        public int? ClaimSequence { get; set; }
        [DataMember]
        public int? TraceNumber { get; set; }
        [DataMember]
        public ClaimStatus ClaimStatus { get; set; }
        [DataMember]
        public long? ReferenceNumber { get; set; }
        [DataMember]
        public string Insurer { get; set; }
        [DataMember]
        public long? CoverageStatusId { get; set; }
        [DataMember]
        public string CardName { get; set; }
        [DataMember]
        public string AdjudicatorType { get; set; }
        [DataMember]
        public DateTime? AdjudicationDate { get; set; }
        /// <summary>
        /// TransactionDate is not nullable, so an unset value is DateTime.MinValue, while
        /// AdjudicationDate can stay null.
        /// </summary>
        [DataMember]
        public DateTime TransactionDate { get; set; }
        [DataMember]
        public decimal? DrugCost { get; set; }
        [DataMember]
        public decimal? CostUpcharge { get; set; }
        [DataMember]
        public decimal? ProfessionalFee { get; set; }
        [DataMember]
        public decimal? CompoundCharge { get; set; }
        [DataMember]
        public decimal? SpecialServicesFee { get; set; }
        [DataMember]
        public decimal? PreviouslyPaid { get; set; }
        [DataMember]
        public decimal? DrugCostPaid { get; set; }
        [DataMember]
        public decimal? CostUpchargePaid { get; set; }
        [DataMember]
        public decimal? GenericIncentivePaid { get; set; }
        [DataMember]
        public decimal? ProfessionalFeePaid { get; set; }
        [DataMember]
        public decimal? CompoundChargePaid { get; set; }
        [DataMember]
        public decimal? SpecialServiceFeePaid { get; set; }
        [DataMember]
        public decimal? CopayToCollect { get; set; }
        [DataMember]
        public decimal? DeductibleToCollect { get; set; }
        [DataMember]
        public decimal? CoInsuranceToCollect { get; set; }
        [DataMember]
        public decimal? PlanPays { get; set; }
        [DataMember]
        public decimal? DrugCostWaived { get; set; }
        [DataMember]
        public decimal? CostUpchargeWaived { get; set; }
        [DataMember]
        public decimal? ProfessionalFeeWaived { get; set; }
        [DataMember]
        public decimal? CompoundChargeWaived { get; set; }
        [DataMember]
        public decimal? SpecialServiceFeeWaived { get; set; }
        /// <summary>
        /// Packs message codes as consecutive two-character pairs; StringLength(10) caps it at five
        /// codes wherever data-annotation validation runs, but plain assignment is not checked.
        /// </summary>
        [DataMember]
        [StringLength(10)]
        public string MessageCodes { get; set; }
        /// <summary>
        /// Recomputed from MessageCodes on every read and never null: null or empty input gives an
        /// empty array.
        /// </summary>
        [DataMember]
        public string[] MessageCodesArray
        {
            get
            {
                var msgCodes = new List<string>();
                if (!string.IsNullOrEmpty(MessageCodes))
                {
                    // Integer division drops a trailing odd character: "AB  CD7" has length 7, so
                    // three pairs "AB", "  " and "CD" are read and the 7 is ignored.
                    for (int i = 0; i < MessageCodes.Length / 2; i++)
                    {
                        string msgCode = MessageCodes.Substring(i * 2, 2);

                        // Blank pairs act as padding and are skipped, so the example above yields
                        // ["AB", "CD"]; a pair with one space, such as "A ", is not blank and is
                        // kept as is.
                        if (!string.IsNullOrWhiteSpace(msgCode))
                        {
                            msgCodes.Add(msgCode);
                        }
                    }
                }

                return msgCodes.ToArray();
            }
        }
        [DataMember]
        [StringLength(80)]
        public string MessageData1 { get; set; }
        [DataMember]
        [StringLength(80)]
        public string MessageData2 { get; set; }
        [DataMember]
        [StringLength(80)]
        public string MessageData3 { get; set; }
        /// <summary>
        /// A public field rather than a property; data-contract serialization still includes it
        /// because of DataMember.
        /// </summary>
        [DataMember]
        public CommunicationResponseCodeDataContract[] CommunicationResponseCodes;
        [DataMember]
        public PatientCardDataContract CoverageStatus { get; set; }
        [DataMember]
        public short? CompoundingTime { get; set; }
        [DataMember]
        public long? DispenseIdentifier { get; set; }
        [DataMember]
        public string ProductIdentifier { get; set; }
        [DataMember]
        public bool? ClaimCompliancePackFee { get; set; }
        [DataMember]
        public bool? IncludePharmacistFeeInDrugCost { get; set; }

        #endregion

        #region Methods
        /// <summary>
        /// Copies every member declared in this class from this instance onto claimTransaction,
        /// overwriting its values; members inherited from DataContractBase are not assigned here.
        /// Value types and strings are copied by assignment, while CoverageStatus and each response
        /// code are replaced by the results of their own Clone calls rather than the same
        /// references.
        /// </summary>
        protected void Clone(BaseClaimTransactionDataContract claimTransaction)
        {
            claimTransaction.ClaimSequence = this.ClaimSequence;
            claimTransaction.TraceNumber = this.TraceNumber;
            claimTransaction.ClaimStatus = this.ClaimStatus;
            claimTransaction.ReferenceNumber = this.ReferenceNumber;
            claimTransaction.Insurer = this.Insurer;
            claimTransaction.CoverageStatusId = this.CoverageStatusId;
            claimTransaction.CardName = this.CardName;
            claimTransaction.AdjudicatorType = this.AdjudicatorType;
            claimTransaction.AdjudicationDate = this.AdjudicationDate;
            claimTransaction.TransactionDate = this.TransactionDate;
            claimTransaction.DrugCost = this.DrugCost;
            claimTransaction.CostUpcharge = this.CostUpcharge;
            claimTransaction.ProfessionalFee = this.ProfessionalFee;
            claimTransaction.CompoundCharge = this.CompoundCharge;
            claimTransaction.SpecialServicesFee = this.SpecialServicesFee;
            claimTransaction.PreviouslyPaid = this.PreviouslyPaid;
            claimTransaction.DrugCostPaid = this.DrugCostPaid;
            claimTransaction.CostUpchargePaid = this.CostUpchargePaid;
            claimTransaction.GenericIncentivePaid = this.GenericIncentivePaid;
            claimTransaction.ProfessionalFeePaid = this.ProfessionalFeePaid;
            claimTransaction.CompoundChargePaid = this.CompoundChargePaid;
            claimTransaction.SpecialServiceFeePaid = this.SpecialServiceFeePaid;
            claimTransaction.CopayToCollect = this.CopayToCollect;
            claimTransaction.DeductibleToCollect = this.DeductibleToCollect;
            claimTransaction.CoInsuranceToCollect = this.CoInsuranceToCollect;
            claimTransaction.PlanPays = this.PlanPays;
            claimTransaction.DrugCostWaived = this.DrugCostWaived;
            claimTransaction.CostUpchargeWaived = this.CostUpchargeWaived;
            claimTransaction.ProfessionalFeeWaived = this.ProfessionalFeeWaived;
            claimTransaction.CompoundChargeWaived = this.CompoundChargeWaived;
            claimTransaction.SpecialServiceFeeWaived = this.SpecialServiceFeeWaived;
            claimTransaction.MessageCodes = this.MessageCodes;
            claimTransaction.MessageData1 = this.MessageData1;
            claimTransaction.MessageData2 = this.MessageData2;
            claimTransaction.MessageData3 = this.MessageData3;
            // A null CoverageStatus stays null; the as cast also yields null if Clone returns
            // something other than a PatientCardDataContract.
            claimTransaction.CoverageStatus = (CoverageStatus == null) ? null : CoverageStatus.Clone() as PatientCardDataContract;
            claimTransaction.CompoundingTime = CompoundingTime;
            claimTransaction.DispenseIdentifier = this.DispenseIdentifier;
            claimTransaction.ProductIdentifier = this.ProductIdentifier;
            claimTransaction.ClaimCompliancePackFee = this.ClaimCompliancePackFee;
            claimTransaction.IncludePharmacistFeeInDrugCost = this.IncludePharmacistFeeInDrugCost;

            // When the source array is null the target's field is left untouched, so a reused
            // target keeps any array it already had and a fresh instance keeps null.
            if (this.CommunicationResponseCodes != null)
            {
                //Perform a deep copy of the CommunicationResponseCodes array.
                var sharedCommunicationResponseCodesList = new List<CommunicationResponseCodeDataContract>();
                // Each element goes through its own Clone and an as cast; an element whose Clone
                // returns another type becomes null in the new array.
                sharedCommunicationResponseCodesList.AddRange(this.CommunicationResponseCodes.Select((c) => { return c.Clone() as CommunicationResponseCodeDataContract; }));
                claimTransaction.CommunicationResponseCodes = sharedCommunicationResponseCodesList.ToArray();
            }
            
        }
        #endregion

        #region ICloneable Methods
        /// <summary>
        /// Creates a base-type instance and fills it through the protected Clone. Being virtual, it
        /// can be overridden to return a derived type; a derived type that does not override it
        /// gets a plain BaseClaimTransactionDataContract copy without its extra members.
        /// </summary>
        public virtual object Clone()
        {
            var dc = new BaseClaimTransactionDataContract();
            Clone(dc);
            return dc;
        }
        #endregion
    }
}
