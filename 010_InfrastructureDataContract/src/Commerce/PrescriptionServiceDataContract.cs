/*
 * Serializable prescription sale that extends InvoiceDataContract with prescription numbers,
 * patient, fee, quantity, date and dispensing fields. The constructor presets the transaction
 * type, the preparation state and the state text, so a newly built instance starts as a ready,
 * completed prescription until a caller overrides those values. Attributes on each property
 * control serialization, validation, resource-based labels and the WebApi marker.
 * IsInCompliancePack is the only computed member and is derived from CompliancePack.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Commerce.Attributes;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Commerce.Enum;
using Infrastructure.DataContract.Resources.Commerce;

namespace Infrastructure.DataContract.Commerce
{
    [DataContract]
    public class PrescriptionServiceDataContract : InvoiceDataContract
    {
        #region Constructors

        /// <summary>
        /// These defaults apply only when code calls this constructor. DataContractSerializer does
        /// not run constructors when deserializing, so a received instance holds only what the
        /// message carries.
        /// </summary>
        public PrescriptionServiceDataContract()
        {
            TransactionType = TransactionType.Prescription;
            PreparationState = PreparationState.Ready;
            // State is free text capped at 20 characters by the StringLength on the State
            // property. "Completed" fits within that limit.
            State = "Completed";
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// IsRequired makes DataContractSerializer reject incoming data that lacks this element.
        /// Required adds a DataAnnotations check that reports the shared ValidationRes "Required"
        /// message.
        /// </summary>
        [WebApi]
        [DataMember(IsRequired = true)]
        [Required(ErrorMessageResourceType = typeof(ValidationRes), ErrorMessageResourceName = "Required")]
        [Display(ResourceType = typeof(PrescriptionServiceDataContractRes), Name = "RxNumber")]
        public long RxNumber { get; set; }

        [WebApi]
        [DataMember(IsRequired = true)]
        [Required(ErrorMessageResourceType = typeof(ValidationRes), ErrorMessageResourceName = "Required")]
        [Display(ResourceType = typeof(PrescriptionServiceDataContractRes), Name = "TxNumber")]
        public long TxNumber { get; set; }

        /// <summary>
        /// This is a PrescriptionAttribute value, not a .NET attribute. Unlike most neighbouring
        /// members, it carries no WebApi marker.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(PrescriptionServiceDataContractRes), Name = "Attribute")]
        public PrescriptionAttribute Attribute { get; set; }

        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(PrescriptionServiceDataContractRes), Name = "PatientUniqueId")]
        public Guid PatientUniqueId { get; set; }

        /// <summary>
        /// The display resource key "PatientGroupsUniqueId" differs from the property name, and the
        /// label is looked up by that key as written.
        /// </summary>
        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(PrescriptionServiceDataContractRes), Name = "PatientGroupsUniqueId")]
        public Guid? PatientGroupUniqueId { get; set; }

        /// <summary>
        /// The fee amounts are non-nullable decimals, so an unset or absent fee reads as 0 rather
        /// than null.
        /// </summary>
        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(PrescriptionServiceDataContractRes), Name = "FeeMarkup")]
        public decimal FeeMarkup { get; set; }

        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(PrescriptionServiceDataContractRes), Name = "FeeUpcharge")]
        public decimal FeeUpcharge { get; set; }

        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(PrescriptionServiceDataContractRes), Name = "ProfessionalFee")]
        public decimal ProfessionalFee { get; set; }

        /// <summary>
        /// Values longer than 50 characters fail with the Type_MaximumLength message. A null value
        /// passes StringLength validation.
        /// </summary>
        [WebApi]
        [DataMember]
        [StringLength(50, ErrorMessageResourceType = typeof(ValidationRes), ErrorMessageResourceName = "Type_MaximumLength")]
        [Display(ResourceType = typeof(PrescriptionServiceDataContractRes), Name = "PriceCode")]
        public string PriceCode { get; set; }

        [WebApi]
        [DataMember]
        [StringLength(20, ErrorMessageResourceType = typeof(ValidationRes), ErrorMessageResourceName = "Type_MaximumLength")]
        [Display(ResourceType = typeof(PrescriptionServiceDataContractRes), Name = "State")]
        public string State { get; set; }

        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(PrescriptionServiceDataContractRes), Name = "IsRenewal")]
        public bool IsRenewal { get; set; }

        /// <summary>
        /// A new instance starts as Ready through the constructor.
        /// </summary>
        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(PrescriptionServiceDataContractRes), Name = "PreparationState")]
        public PreparationState PreparationState { get; set; }

        /// <summary>
        /// The nullable quantities, supply days and refills let "not supplied" be told apart from
        /// zero.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(PrescriptionServiceDataContractRes), Name = "QtyPrescribed")]
        public decimal? QtyPrescribed { get; set; }


        [DataMember]
        [Display(ResourceType = typeof(PrescriptionServiceDataContractRes), Name = "QtyTotalIssued")]
        public decimal? QtyTotalIssued { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(PrescriptionServiceDataContractRes), Name = "DaysSupply")]
        public short? DaysSupply { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(PrescriptionServiceDataContractRes), Name = "NumberOfRefills")]
        public int? NumberOfRefills { get; set; }

        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(PrescriptionServiceDataContractRes), Name = "PrescriberUniqueId")]
        public Guid? PrescriberUniqueId { get; set; }

        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(PrescriptionServiceDataContractRes), Name = "ReleaseStatus")]
        public ReleaseStatus? ReleaseStatus { get; set; }

        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(PrescriptionServiceDataContractRes), Name = "AccountUniqueId")]
        public Guid? AccountUniqueId { get; set; }

        /// <summary>
        /// These non-nullable enums fall back to their zero value when they are never assigned.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(PrescriptionServiceDataContractRes), Name = "TaxableAttribute")]
        public EnumTaxable TaxableAttribute { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(PrescriptionServiceDataContractRes), Name = "Province")]
        public EnumCanadaProvince Province { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(PrescriptionServiceDataContractRes), Name = "Discount")]
        public decimal? Discount { get; set; }

        /// <summary>
        /// Defaults to false, so inventory movement is skipped only when a caller sets this
        /// explicitly.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(PrescriptionServiceDataContractRes), Name = "SkipInventoryMovement")]
        public bool SkipInventoryMovement { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(PrescriptionServiceDataContractRes), Name = "PharmacistUniqueId")]
        public Guid? PharmacistUniqueId { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(PrescriptionServiceDataContractRes), Name = "ServiceIndex")]
        public int? ServiceIndex { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(PrescriptionServiceDataContractRes), Name = "Sig")]
        public string Sig { get; set; }

        /// <summary>
        /// ServiceDate is both serializer-required and validated as Required, like RxNumber and
        /// TxNumber.
        /// </summary>
        [WebApi]
        [DataMember(IsRequired = true)]
        [Required(ErrorMessageResourceType = typeof(ValidationRes), ErrorMessageResourceName = "Required")]
        [Display(ResourceType = typeof(PrescriptionServiceDataContractRes), Name = "ServiceDate")]
        public DateTime ServiceDate { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(PrescriptionServiceDataContractRes), Name = "StopDate")]
        public DateTime? StopDate { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(PrescriptionServiceDataContractRes), Name = "RxExpiryDate")]
        public DateTime? RxExpiryDate { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(PrescriptionServiceDataContractRes), Name = "WeeklyDispensing")]
        public bool? WeeklyDispensing { get; set; }

        [DataMember]
        [WebApi]
        [Display(ResourceType = typeof(PrescriptionServiceDataContractRes), Name = "ExternallyPrepared")]
        public bool? ExternallyPrepared { get; set; }

        [DataMember]
        [WebApi]
        [Display(ResourceType = typeof(PrescriptionServiceDataContractRes), Name = "DispensingOption")]
        public short? DispensingOption { get; set; }

        /// <summary>
        /// IsInCompliancePack below is computed from this value.
        /// </summary>
        [DataMember]
        [WebApi]
        [Display(ResourceType = typeof(PrescriptionServiceDataContractRes), Name = "CompliancePack")]
        public short? CompliancePack { get; set; }

        /// <summary>
        /// Returns true only for a non-zero value. Null gives false, 0 gives false and 3 gives
        /// true. The empty setter lets the serializer treat this as a read-write member while any
        /// incoming value is dropped, so the flag can never disagree with CompliancePack.
        /// </summary>
        [DataMember]
        [WebApi]
        [Display(ResourceType = typeof(PrescriptionServiceDataContractRes), Name = "IsInCompliancePack")]
        public bool IsInCompliancePack { get { return CompliancePack.HasValue && CompliancePack.Value !=0; } set { } }


        [DataMember]
        [Display(ResourceType = typeof(PrescriptionServiceDataContractRes), Name = "FeeCode")]
        public string FeeCode { get; set; }

        /// <summary>
        /// Non-nullable, so it reads as 0 when it is never set.
        /// </summary>
        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(PrescriptionServiceDataContractRes), Name = "BalanceOwing")]
        public decimal BalanceOwing { get; set; }

        #endregion Properties
    }
}
