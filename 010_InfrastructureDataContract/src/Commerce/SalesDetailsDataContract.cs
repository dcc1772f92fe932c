/*
 * Describes one prescription sale line: transaction and prescription numbers, dates, product,
 * quantities, fees and taxes, patient, prescriber, pharmacist and claim data, plus compound
 * ingredients. It inherits the party ids and money amounts from SalesDataContractBase, so details
 * and totals share those members. All members are plain serialized properties with no logic.
 */
using System;
using System.Runtime.Serialization;
using PrescriptionAttribute = Infrastructure.DataContract.Enum.PrescriptionAttribute;

namespace Infrastructure.DataContract.Commerce
{
    [DataContract]
    public class SalesDetailsDataContract : SalesDataContractBase
    {
        [DataMember] public Guid CommercePrescriptionServiceUniqueId { get; set; }
        [DataMember] public long TxNumber { get; set; }
        [DataMember] public long RxNumber { get; set; }
        [DataMember] public PrescriptionAttribute Attribute { get; set; }
        /// <summary>
        /// IsReversal, TransactionOperationCount and SequenceNumber are stored as given, and no
        /// code here derives one from another.
        /// </summary>
        [DataMember] public bool IsReversal { get; set; }
        [DataMember] public long TransactionOperationCount { get; set; }
        [DataMember] public long SequenceNumber { get; set; }
        /// <summary>
        /// ServiceDate, TransactionDateTime and Timestamp are separate non-nullable DateTimes, each
        /// DateTime.MinValue when unset. StopDate and RxExpiryDate are nullable and stay null when
        /// absent.
        /// </summary>
        [DataMember] public DateTime ServiceDate { get; set; }
        [DataMember] public string PriceCode { get; set; }
        [DataMember] public DateTime TransactionDateTime { get; set; }
        [DataMember] public Guid? PackUniqueId { get; set; }
        [DataMember] public string ProductIdentifier { get; set; }
        [DataMember] public string ProductUpc { get; set; }
        [DataMember] public string ProductName { get; set; }
        [DataMember] public string ProductStrength { get; set; }
        [DataMember] public string ProductForm { get; set; }
        [DataMember] public decimal UnitAcquisitionCost { get; set; }
        [DataMember] public decimal SellingCost { get; set; }
        [DataMember] public decimal UnitSellingCost { get; set; }
        [DataMember] public decimal Gst { get; set; }
        [DataMember] public decimal Pst { get; set; }
        [DataMember] public bool IsNew { get; set; }
        [DataMember] public bool IsExpensiveRx { get; set; }
        [DataMember] public bool IsCob { get; set; }
        [DataMember] public int CobCount { get; set; }
        [DataMember] public bool IsCompound { get; set; }
        /// <summary>
        /// Quantities are decimal, so a fractional amount such as 2.5 is kept exactly; DaysSupply
        /// is short, the same type as the DaysSupplyMin and DaysSupplyMax filters.
        /// </summary>
        [DataMember] public decimal QtyIssued { get; set; }
        [DataMember] public decimal QtyPrescribed { get; set; }
        [DataMember] public short DaysSupply { get; set; }
        [DataMember] public decimal QtyTotalIssued { get; set; }
        /// <summary>
        /// NumberOfRefills and the three to-collect amounts are nullable, keeping null distinct
        /// from 0 so a missing value is not read as zero.
        /// </summary>
        [DataMember] public int? NumberOfRefills { get; set; }
        [DataMember] public decimal FeeUpcharge { get; set; }
        [DataMember] public decimal FeeMarkup { get; set; }
        [DataMember] public decimal? CopayToCollect { get; set; }
        [DataMember] public decimal? DeductibleToCollect { get; set; }
        [DataMember] public decimal? CoInsuranceToCollect { get; set; }
        [DataMember] public string ResponseCodes { get; set; }
        [DataMember] public Guid PatientUniqueId { get; set; }
        [DataMember] public string CarrierId { get; set; }
        [DataMember] public string Emission { get; set; }
        [DataMember] public string GroupNumber { get; set; }
        [DataMember] public string ClientId { get; set; }
        [DataMember] public Guid? PrescriberUniqueId { get; set; }
        [DataMember] public string UserName { get; set; }
        [DataMember] public int NewRxCount { get; set; }
        [DataMember] public int RenRxCount { get; set; }
        [DataMember] public Guid? PharmacistUniqueId { get; set; }
        [DataMember] public int? ServiceIndex { get; set; }
        [DataMember] public string Sig { get; set; }
        [DataMember] public DateTime? StopDate { get; set; }
        [DataMember] public DateTime? RxExpiryDate { get; set; }
        /// <summary>
        /// WeeklyDispensing, DispensingOption and CompliancePack are nullable too, so null marks an
        /// absent value as opposed to false or 0.
        /// </summary>
        [DataMember] public bool? WeeklyDispensing { get; set; }
        [DataMember] public short? DispensingOption { get; set; }
        [DataMember] public short? CompliancePack { get; set; }
        [DataMember] public string FeeCode { get; set; }
        [DataMember] public Guid? SupplierUniqueId { get; set; }
        [DataMember] public string AcquisitionCode { get; set; }
        [DataMember] public string ServiceCode { get; set; }
        [DataMember] public string ServiceType { get; set; }
        [DataMember] public string Programs { get; set; }
        [DataMember] public string InterventionCodes { get; set; }
        [DataMember] public string ExceptionDrugCode { get; set; }
        [DataMember] public DateTime Timestamp { get; set; }
        [DataMember] public decimal? PackSizeQuantity { get; set; }
        [DataMember] public string Phn { get; set; }
        /// <summary>
        /// ClaimTraceNumber is a nullable long here but a string in ReadPaymentSummaryDataContract,
        /// so matching the two needs a conversion.
        /// </summary>
        [DataMember] public long? ClaimTraceNumber { get; set; }
        [DataMember] public Guid? PatientGroupUniqueId { get; set; }
        [DataMember] public int ClaimStatus { get; set; }
        /// <summary>
        /// CompoundIngredients is an array that may be null, and nothing here ties its contents to
        /// IsCompound.
        /// </summary>
        [DataMember] public SalesDetailsCompoundIngredientDataContract[] CompoundIngredients { get; set; }
        [DataMember] public string PackSize { get; set; }
}
}
