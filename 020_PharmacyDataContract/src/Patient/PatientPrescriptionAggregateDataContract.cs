/*
 * Joins into one flat serializable record the patient's identity and contact details, a
 * prescription and its service (product, compound product, quantities, costs, prescriber and
 * pharmacist), the patient's cards, the group name and placement, and transaction history fields.
 * The only value not stored is QtyTotalPrescribed, which is computed from QtyPrescribed and
 * NumberOfRefills each time it is read. Every other member is a plain auto-property with no
 * default set, so members that are never assigned keep their type's default value.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Prescription.Enum;
using ThirdPartySpecialConsiderationDataContract = Pharmacy.DataContract.Prescription.ThirdPartySpecialConsiderationDataContract;

namespace Pharmacy.DataContract.Patient
{
    /// <summary>
    /// Unlike the other patient contracts, this class derives from no base and has no Clone, so it
    /// has no inherited Id or UniqueId, and a copy has to be built member by member.
    /// </summary>
    [DataContract]
    public class PatientPrescriptionAggregateDataContract
    {
        #region Patient

        [DataMember] public Guid PatientUniqueId { get; set; }
        [DataMember] public Int64 PatientId { get; set; }
        [DataMember] public string PhNumber { get; set; }
        [DataMember] public DateTime? Birth { get; set; }
        [DataMember] public string LastName { get; set; }
        [DataMember] public string FirstName { get; set; }
        [DataMember] public PersonGender? Gender { get; set; }
        [DataMember] public string PatientSupportProgramNumber { get; set; }
        #endregion

        #region Patient Contact
        [DataMember] public string PrimaryPhoneNumber { get; set; }
        [DataMember] public string PrimaryPhoneExtension { get; set; }
        [DataMember] public int? StreetNumber { get; set; }
        [DataMember] public string StreetName { get; set; }
        [DataMember] public string UnitSuiteApt { get; set; }
        [DataMember] public string City { get; set; }
        [DataMember] public string PostalCode { get; set; }
        [DataMember] public Guid? ProvinceUniqueId { get; set; }

        #endregion

        #region Prescription

        [DataMember] public Int64 PrescriptionId { get; set; }
        [DataMember] public string TxDisNumber { get; set; }
        [DataMember] public ProductCategory[] Categories { get; set; }
        [DataMember] public string[] AhfsClasses { get; set; }
        [DataMember] public PrescriptionAttribute? PrescriptionAttribute { get; set; }
        [DataMember] public RxStatus? RxStatus { get; set; }
        [DataMember] public DateTime? ServiceDate { get; set; }
        [DataMember] public Int64 RxNumber { get; set; }
        [DataMember] public String Sig { get; set; }
        [DataMember] public Int64 TxNumber { get; set; }
        [DataMember] public Int64 OriginalRxNumber { get; set; }

        #endregion

        #region Prescription Service

        [DataMember] public Guid? ProductPackUniqueId { get; set; }
        [DataMember] public Guid? ProductUniqueId { get; set; }
        [DataMember] public StandardLegalStatus? LegalStatus { get; set; }
        [DataMember] public string ManufacturerName { get; set; }
        [DataMember] public string ManufacturerCode { get; set; }
        [DataMember] public string GenericName { get; set; }
        [DataMember] public string ProductName { get; set; }
        [DataMember] public string ProductIdentifier { get; set; }
        [DataMember] public string ProductStrength { get; set; }
        [DataMember] public string ProductForm { get; set; }
        [DataMember] public short? DaysSupply { get; set; }
        [DataMember] public int? NumberOfRefills { get; set; }
        [DataMember] public string SupplierName { get; set; }
        [DataMember] public decimal? SellingCost { get; set; }
        [DataMember] public decimal? Markup { get; set; }
        [DataMember] public decimal? Fee { get; set; }
        [DataMember] public decimal? PatientPays { get; set; }
        [DataMember] public decimal? Covered { get; set; }
        [DataMember] public decimal? TotalCost { get; set; }
        [DataMember] public decimal? QtyPrescribed { get; set; }
        /// <summary>
        /// The total is the prescribed quantity for one fill multiplied by the initial fill plus
        /// all refills, so it changes whenever QtyPrescribed or NumberOfRefills changes.
        /// </summary>
        [DataMember] public decimal? QtyTotalPrescribed
        {
            get
            {
                if (QtyPrescribed.HasValue && NumberOfRefills.HasValue)
                {
                    // For example, QtyPrescribed 30 with NumberOfRefills 2 gives 30 × (2 + 1) =
                    // 90, and with NumberOfRefills 0 it gives 30.
                    return QtyPrescribed.Value * (NumberOfRefills.Value + 1);
                }

                // A missing value on either side gives null, not zero, so callers must treat null
                // as unknown rather than as no quantity.
                return null;
            }
        }
        [DataMember] public decimal? QtyIssued { get; set; }
        /// <summary>
        /// Unlike QtyTotalPrescribed, this total is stored as given and is not derived from
        /// QtyIssued.
        /// </summary>
        [DataMember] public decimal? QtyTotalIssued { get; set; }
        [DataMember] public int? RemainingRefills { get; set; }
        [DataMember] public Guid? PrescriberUniqueId { get; set; }
        [DataMember] public Guid? PrescriberEstablishmentUniqueId { get; set; }
        /// <summary>
        /// PrescriberEstablishmentUniqueId, PrescriberUniqueId and PharmacistUniqueId are carried
        /// next to the full contracts. Nothing in this class keeps each identifier equal to the
        /// matching contract's identity, so whoever fills the record must set both.
        /// </summary>
        [DataMember] public EstablishmentDataContract PrescriberEstablishment { get; set; }
        [DataMember] public HealthProfessionalDataContract Prescriber { get; set; }
        [DataMember] public Guid? PharmacistUniqueId { get; set; }
        [DataMember] public HealthProfessionalDataContract Pharmacist { get; set; }
        [DataMember] public Guid? CompoundProductUniqueId { get; set; }
        [DataMember] public Guid? GroupUniqueId { get; set; }
        [DataMember] public Guid? CompoundProductPackUniqueId { get; set; }
        [DataMember] public string CompoundProductIdentifier { get; set; }
        [DataMember] public string CompoundProductName { get; set; }
        [DataMember] public string CompoundGenericName { get; set; }
        [DataMember] public string CompoundForm { get; set; }
        [DataMember] public string CompoundStrength { get; set; }
        [DataMember] public decimal? CompoundQtyPrepared { get; set; }
        [DataMember] public decimal? CompoundQtyBilled { get; set; }
        [DataMember] public DateTime? CompleteTransferOutDate { get; set; }

        #endregion

        #region Card

        /// <summary>
        /// There is no initializer, so the list is null until it is assigned.
        /// </summary>
        [DataMember] public List<CardDataContract> PatientCards { get; set; }
        #endregion

        #region Group

        [DataMember] public string GroupName { get; set; }

        #endregion

        #region Patient Groupe

        [DataMember] public string Wing { get; set; }
        [DataMember] public string Floor { get; set; }
        [DataMember] public string Room { get; set; }
        [DataMember] public string Bed { get; set; }
        [DataMember] public string Table { get; set; }
        
        #endregion


        #region TxHistory
        /// <summary>
        /// The index, PatientStatus, IsRefill and ConversionSource are not nullable, so an unset
        /// value reads as zero, false or the enum's default value rather than as missing.
        /// </summary>
        [DataMember] public int ServiceIndex { get; set; }
        [DataMember] public string PriceCode { get; set; }
        [DataMember] public string PriceCodeDescription { get; set; }
        [DataMember] public long? FirstCoverageStatusId { get; set; }
        [DataMember] public string ThirdPartyName { get; set; }
        [DataMember] public DateTime? TransactionDate { get; set; }
        [DataMember] public DateTime? StopDate { get; set; }

        [DataMember] public TypeState PatientStatus { get; set; }
        [DataMember] public DateTime? PatientStatusDate { get; set; }
        [DataMember] public DateTime? RefillDate { get; set; }
        [DataMember] public bool IsRefill { get; set; }
        [DataMember] public DateTime? TransferOutDate { get; set; }
        [DataMember] public decimal? TransferOutTransferredQty { get; set; }
        [DataMember] public decimal? TransferOutQtyTotalIssued { get; set; }
        [DataMember] public decimal? TransferredInQty { get; set; }
        [DataMember] public ConversionSources ConversionSource { get; set; }
        [DataMember] public ThirdPartySpecialConsiderationDataContract[] SpecialConsiderations { get; set; }
        [DataMember] public string CardPlanPays { get; set; }
        [DataMember] public string SigDecoded { get; set; }
        [DataMember] public string AuthorizationCodes { get; set; }
        [DataMember] public string MedicationLot { get; set; }
        #endregion

    }
}
