/*
 * Carries one prescription as a serializable data contract with no logic of its own, and every
 * property is marked DataMember, so all of them are serialized. Validation is declared per
 * property through attributes, some from the Enterprise Library Validation Block and some custom,
 * covering empty Guids, UTC dates, enum values, numeric ranges, string lengths and nested objects.
 * Most properties also carry ViewModelProperty with the shared context event, though a few do not.
 * Current quantities and refill counts sit beside Original* copies, and those copies carry no
 * validators.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Validator;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Prescription.Enum;
using NotNullValidator = Microsoft.Practices.EnterpriseLibrary.Validation.Validators.NotNullValidator;
using ObjectValidatorAttribute = Microsoft.Practices.EnterpriseLibrary.Validation.Validators.ObjectValidatorAttribute;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// DataContract serialization is opt-in, so a property added later without DataMember will not
    /// be serialized with the rest.
    /// </summary>
    [DataContract]
    public class RxOriginalPrescription
    {
        /// <summary>
        /// UniqueId and PrescriptionIdentifier pass the string "ReadUpdateDelete" to
        /// NotGuidEmptyValidator, while PatientUniqueId passes only a message template, so the Guid
        /// check is set up differently for the patient than for these two ids. An unset Guid
        /// defaults to Guid.Empty.
        /// </summary>
        [DataMember]
        [ViewModelProperty(ContextEvent = ContextViewModelEvent.SharedEvent)]
        [NotGuidEmptyValidator("ReadUpdateDelete")]
        public Guid UniqueId { get; set; }


        /// <summary>
        /// PrescriptionId has no validator, so an unset value arrives as 0 and nothing here rejects
        /// it.
        /// </summary>
        [DataMember]
        [ViewModelProperty(ContextEvent = ContextViewModelEvent.SharedEvent)]
        public long PrescriptionId { get; set; }

        [DataMember]
        [ViewModelProperty(ContextEvent = ContextViewModelEvent.SharedEvent)]
        [NotGuidEmptyValidator("ReadUpdateDelete")]
        public Guid PrescriptionIdentifier { get; set; }

        [DataMember]
        [NotGuidEmptyValidator(MessageTemplate = "NotGuidEmptyValidator")]
        [ViewModelProperty(ContextEvent = ContextViewModelEvent.SharedEvent)]
        public Guid PatientUniqueId { get; set; }

        /// <summary>
        /// ObjectValidator makes validation descend into the RxNumber's own attributes.
        /// OriginalRxNumber has the same type but lacks this attribute, so its contents get no
        /// check from this class.
        /// </summary>
        [DataMember]
        [ObjectValidator]
        [ViewModelProperty(ContextEvent = ContextViewModelEvent.SharedEvent)]
        public RxNumber RxNumber { get; set; }

        /// <summary>
        /// WrittenDate is not nullable, so an unsent value deserializes as DateTime.MinValue and
        /// still goes through the UTC date check. StopDate and RxExpiryDate below are nullable.
        /// </summary>
        [DataMember]
        [UtcDateValidator(MessageTemplate = "UtcDateValidator")]
        [ViewModelProperty(ContextEvent = ContextViewModelEvent.SharedEvent)]
        public DateTime WrittenDate { get; set; }

        /// <summary>
        /// The upper bound string equals decimal.MaxValue, so only the lower bound really limits.
        /// Its Inclusive boundary lets 0 pass here, while TotalQtyPrescribed and
        /// QtyMaxIssuedByService use Exclusive, so 0 fails there and 0.01 passes. The final boolean
        /// is false only for this non-nullable field; the nullable quantity fields pass true.
        /// </summary>
        [DataMember]
        [NullDecimalRangeValidator("0.0", RangeBoundaryType.Inclusive, "79228162514264337593543950335.0", RangeBoundaryType.Inclusive, false, MessageTemplate = "RangeValidator")]
        [ViewModelProperty(ContextEvent = ContextViewModelEvent.SharedEvent)]
        public decimal QtyPrescribed { get; set; }

        /// <summary>
        /// Unlike its neighbours, TotalQtyPrescribed has no ViewModelProperty attribute.
        /// </summary>
        [DataMember]
        [NullDecimalRangeValidator("0.0", RangeBoundaryType.Exclusive, "79228162514264337593543950335.0", RangeBoundaryType.Inclusive, true, MessageTemplate = "RangeValidator")]
        public decimal? TotalQtyPrescribed { get; set; }

        /// <summary>
        /// Both bounds are inclusive, so 0 and 98 pass while 99 and -1 fall outside the range.
        /// </summary>
        [DataMember]
        // If didn't send, mean infinity.
        [NullIntegerRangeValidator(0, RangeBoundaryType.Inclusive, 98, RangeBoundaryType.Inclusive, true, MessageTemplate = "RangeValidator")]
        [ViewModelProperty(ContextEvent = ContextViewModelEvent.SharedEvent)]
        public int? NumberOfRefills { get; set; }

        [DataMember]
        [NullDecimalRangeValidator("0.0", RangeBoundaryType.Exclusive, "79228162514264337593543950335.0", RangeBoundaryType.Inclusive, true, MessageTemplate = "RangeValidator")]
        [ViewModelProperty(ContextEvent = ContextViewModelEvent.SharedEvent)]
        public decimal? QtyMaxIssuedByService { get; set; }

        [DataMember]
        [UtcDateValidator(MessageTemplate = "UtcDateValidator")]
        [ViewModelProperty(ContextEvent = ContextViewModelEvent.SharedEvent)]
        public DateTime? StopDate { get; set; }

        [DataMember]
        [UtcDateValidator(MessageTemplate = "UtcDateValidator")]
        [ViewModelProperty(ContextEvent = ContextViewModelEvent.SharedEvent)]
        public DateTime? RxExpiryDate { get; set; }

        /// <summary>
        /// ValidEnumValidator is declared on Attribute, RxPrescriberType, RxAuthoritativeSource,
        /// ProductSelection and DUROptions, but not on RxLegalStatus or RxStatus, so those two get
        /// no enum check from this class.
        /// </summary>
        [DataMember]
        [ValidEnumValidator(MessageTemplate = "ValidEnumValidator")]
        [ViewModelProperty(ContextEvent = ContextViewModelEvent.SharedEvent)]
        public PrescriptionAttribute Attribute { get; set; }

        [DataMember]
        [ValidEnumValidator(MessageTemplate = "ValidEnumValidator")]
        [ViewModelProperty(ContextEvent = ContextViewModelEvent.SharedEvent)]
        public RxPrescriberType RxPrescriberType { get; set; }

        [DataMember]
        [ValidEnumValidator(MessageTemplate = "ValidEnumValidator")]
        [ViewModelProperty(ContextEvent = ContextViewModelEvent.SharedEvent)]
        public RxAuthoritativeSource RxAuthoritativeSource { get; set; }

        [DataMember]
        [ViewModelProperty(ContextEvent = ContextViewModelEvent.SharedEvent)]
        public RxLegalStatus RxLegalStatus { get; set; }
        
        [DataMember]
        [ViewModelProperty(ContextEvent = ContextViewModelEvent.SharedEvent)]
        public RxNumber OriginalRxNumber { get; set; }

        [DataMember]
        [ViewModelProperty(ContextEvent = ContextViewModelEvent.SharedEvent)]
        public RxStatus RxStatus { get; set; }
       
        [DataMember]
        [ViewModelProperty(ContextEvent = ContextViewModelEvent.SharedEvent)]
        public Guid? RxStatusDetail { get; set; }
        
        [DataMember]
        [ViewModelProperty(ContextEvent = ContextViewModelEvent.SharedEvent)]
        public Guid? RxStatusPrescriber { get; set; }

        /// <summary>
        /// RxReleaseDetail is a non-nullable Guid, unlike RxStatusDetail and RxStatusPrescriber, so
        /// it always serializes a value, which is Guid.Empty when unset.
        /// </summary>
        [DataMember]
        [ViewModelProperty(ContextEvent = ContextViewModelEvent.SharedEvent)]
        public Guid RxReleaseDetail { get; set; }

        [DataMember]
        [ViewModelProperty(ContextEvent = ContextViewModelEvent.SharedEvent)]
        public decimal? TransferredInQty { get; set; }

        /// <summary>
        /// The status note is validated as a nested object through its own attributes.
        /// </summary>
        [DataMember]
        [ObjectValidator(MessageTemplate = "ObjectValidator")]
        [ViewModelProperty(ContextEvent = ContextViewModelEvent.SharedEvent)]
        public NoteDataContract RxStatusNote { get; set; }

        [DataMember]
        [ViewModelProperty(ContextEvent = ContextViewModelEvent.SharedEvent)]
        public HoaCalendarDataContract HoaCalendar { get; set; }

        /// <summary>
        /// ProductSelection carries no ViewModelProperty attribute, unlike DUROptions and most
        /// other members.
        /// </summary>
        [DataMember]
        [ValidEnumValidator(MessageTemplate = "ValidEnumValidator")]
        public ProductSelection ProductSelection { get; set; }
        
        [DataMember]
        [ValidEnumValidator(MessageTemplate = "ValidEnumValidator")]
        [ViewModelProperty(ContextEvent = ContextViewModelEvent.SharedEvent)]
        public DUROptions DUROptions { get; set; }

        [DataMember]
        [ViewModelProperty(ContextEvent = ContextViewModelEvent.SharedEvent)]
        public Guid? TreatmentTypeUniqueId { get; set; }

        [DataMember]
        [ObjectValidator]
        [ViewModelProperty(ContextEvent = ContextViewModelEvent.SharedEvent)]
        public PrescriptionIndicationsDataContract Indications { get; set; }

        /// <summary>
        /// Transfer and TransferIN share TransferDataContract, and neither has a validator, so
        /// nothing here requires either to be set.
        /// </summary>
        [DataMember]
        [ViewModelProperty(ContextEvent = ContextViewModelEvent.SharedEvent)]
        public TransferDataContract Transfer { get; set; }

        [DataMember]
        [ViewModelProperty(ContextEvent = ContextViewModelEvent.SharedEvent)]
        public TransferDataContract TransferIN { get; set; }

        [DataMember]
        [ViewModelProperty(ContextEvent = ContextViewModelEvent.SharedEvent)]
        public string RxDisNumber { get; set; }

        /// <summary>
        /// The Original* members from here down to OriginalMinimumRefillInterval mirror current
        /// fields such as QtyPrescribed, TotalQtyPrescribed and NumberOfRefills. They are all
        /// nullable and carry no validators, so they can be left null and no range check applies to
        /// them.
        /// </summary>
        [DataMember]
        [ViewModelProperty(ContextEvent = ContextViewModelEvent.SharedEvent)]
        public decimal? OriginalQtyPrescribed { get; set; }

        [DataMember]
        [ViewModelProperty(ContextEvent = ContextViewModelEvent.SharedEvent)]
        public decimal? OriginalTotalQtyPrescribed { get; set; }

        [DataMember]
        [ViewModelProperty(ContextEvent = ContextViewModelEvent.SharedEvent)]
        public int? OriginalNumberOfRefills { get; set; }

        [DataMember]
        [ViewModelProperty(ContextEvent = ContextViewModelEvent.SharedEvent)]
        public Guid? OriginalAdministrationRouteUniqueId { get; set; }

        [DataMember]
        [ViewModelProperty(ContextEvent = ContextViewModelEvent.SharedEvent)]
        public string OriginalAdministrationRouteName { get; set; }

        [DataMember]
        [ViewModelProperty(ContextEvent = ContextViewModelEvent.SharedEvent)]
        public short? OriginalMinimumRefillInterval { get; set; }

        /// <summary>
        /// DisOriginalTxNumber has neither a validator nor ViewModelProperty.
        /// </summary>
        [DataMember]
        public string DisOriginalTxNumber { get; set; }

        [DataMember]
        [UtcDateValidator(MessageTemplate = "UtcDateValidator")]
        [ViewModelProperty(ContextEvent = ContextViewModelEvent.SharedEvent)]
        public DateTime? ExpectedServiceDate { get; set; }

        
        /// <summary>
        /// CreationDate is not nullable and, unlike the other dates, has no UTC date validator.
        /// </summary>
        [DataMember]
        [ViewModelProperty(ContextEvent = ContextViewModelEvent.SharedEvent)]
        public DateTime CreationDate { get; set; }

        [DataMember]
        [ViewModelProperty(ContextEvent = ContextViewModelEvent.SharedEvent)]
        public Guid CreationUserUniqueId { get; set; }

        [DataMember]
        [ViewModelProperty(ContextEvent = ContextViewModelEvent.SharedEvent)]
        public Guid PrescriberUniqueId { get; set; }

        [DataMember]
        [ViewModelProperty(ContextEvent = ContextViewModelEvent.SharedEvent)]
        public ProfessionalTypeDataContract PrescriberProfessionalType { get; set; }

        [DataMember]
        [ViewModelProperty(ContextEvent = ContextViewModelEvent.SharedEvent)]
        public Guid? PrescriberEstablishmentUniqueId { get; set; }

        [DataMember]
        [ViewModelProperty(ContextEvent = ContextViewModelEvent.SharedEvent)]
        public HealthProfessionalDataContract HealthProfessional { get; set; }
        
        /// <summary>
        /// Neither health professional array declares a validator, so a null or empty array, or
        /// invalid elements, are not caught by this class.
        /// </summary>
        [DataMember]
        [ViewModelProperty(ContextEvent = ContextViewModelEvent.SharedEvent)]
        public HealthProfessionalEstablishmentDataContract[] HealthProfessionalEstablishments { get; set; }

        
        [DataMember]
        [ViewModelProperty(ContextEvent = ContextViewModelEvent.SharedEvent)]
        public HealthProfessionalRestrictionDataContract[] HealthProfessionalRestrictions { get; set; }

        [DataMember]
        [ViewModelProperty(ContextEvent = ContextViewModelEvent.SharedEvent)]
        public Guid ProductPackUniqueId { get; set; }

        [DataMember]
        [ViewModelProperty(ContextEvent = ContextViewModelEvent.SharedEvent)]
        public Guid? ProductUniqueId { get; set; }

        [DataMember]
        [ViewModelProperty(ContextEvent = ContextViewModelEvent.SharedEvent)]
        public Guid? ImageUniqueId { get; set; }

        /// <summary>
        /// The length limit is 20 characters here and 250 for the medication and product names.
        /// ProductName and Sig pass false as their second argument where the others pass true.
        /// </summary>
        [DataMember]
        [NullStringLengthValidator(20, true, true, MessageTemplate = "NullStringLengthValidator")]
        [ViewModelProperty(ContextEvent = ContextViewModelEvent.SharedEvent)]
        public string ProductIdentifier { get; set; }

        [DataMember]
        [NullStringLengthValidator(250, true, true, MessageTemplate = "NullStringLengthValidator")]
        [ViewModelProperty(ContextEvent = ContextViewModelEvent.SharedEvent)]
        public string MedicationGenericName { get; set; }

        [DataMember]
        [NullStringLengthValidator(250, false, true, MessageTemplate = "NullStringLengthValidator")]
        [ViewModelProperty(ContextEvent = ContextViewModelEvent.SharedEvent)]
        public string ProductName { get; set; }

        [DataMember]
        [NullStringLengthValidator(250, true, true, MessageTemplate = "NullStringLengthValidator")]
        [ViewModelProperty(ContextEvent = ContextViewModelEvent.SharedEvent)]
        public string MedicationStrength { get; set; }

        [DataMember]
        [NullStringLengthValidator(250, true, true, MessageTemplate = "NullStringLengthValidator")]
        [ViewModelProperty(ContextEvent = ContextViewModelEvent.SharedEvent)]
        public string MedicationForm { get; set; }

        [DataMember]
        [ViewModelProperty(ContextEvent = ContextViewModelEvent.SharedEvent)]
        public StandardLegalStatus? ProductLegalStatus { get; set; }

        [DataMember]
        [ViewModelProperty(ContextEvent = ContextViewModelEvent.SharedEvent)]
        public StringDataContract MedicationFormDescription { get; set; }

        [DataMember]
        [ViewModelProperty(ContextEvent = ContextViewModelEvent.SharedEvent)]
        public Guid? MedicationFormUniqueId { get; set; }

        /// <summary>
        /// The range runs from 0 to short.MaxValue inclusive, so 30 and 32767 pass and -1 fails.
        /// This member has no ViewModelProperty.
        /// </summary>
        [DataMember]
        [NullShortRangeValidator(0, RangeBoundaryType.Inclusive, short.MaxValue, RangeBoundaryType.Inclusive,true, MessageTemplate = "RangeValidator")]
        public short? DaysSupply { get; set; }

        [DataMember]
        [NullStringLengthValidator(200, false, true, MessageTemplate = "NullStringLengthValidator")]
        [ViewModelProperty(ContextEvent = ContextViewModelEvent.SharedEvent)]
        public string Sig { get; set; }

        /// <summary>
        /// NotNullValidator resolves through the using alias to the Enterprise Library type, so a
        /// null SigDecoded fails validation while an empty string passes. SigDecodedNonLatin next
        /// has no such check.
        /// </summary>
        [DataMember]
        [NotNullValidator(MessageTemplate = "NotNullValidator")]
        [ViewModelProperty(ContextEvent = ContextViewModelEvent.SharedEvent)]
        public string SigDecoded { get; set; }

        [DataMember]
        [ViewModelProperty(ContextEvent = ContextViewModelEvent.SharedEvent)]
        public string SigDecodedNonLatin { get; set; }

        [DataMember]
        [NullStringLengthValidator(200, true, true, MessageTemplate = "NullStringLengthValidator")]
        [ViewModelProperty(ContextEvent = ContextViewModelEvent.SharedEvent)]
        public string Indication { get; set; }

        [DataMember]
        [ViewModelProperty(ContextEvent = ContextViewModelEvent.SharedEvent)]
        public string IndicationDecoded { get; set; }

        /// <summary>
        /// The different order of attributes here has no effect on serialization or validation.
        /// </summary>
        [ObjectValidator(MessageTemplate = "ObjectValidator")]
        [ViewModelProperty(ContextEvent = ContextViewModelEvent.SharedEvent)]
        [DataMember]
        public PrescriptionCompoundDataContract Compound { get; set; }

        [DataMember]
        [ViewModelProperty(ContextEvent = ContextViewModelEvent.SharedEvent)]
        public bool IsPrn { get; set; }

        [DataMember]
        [ViewModelProperty(ContextEvent = ContextViewModelEvent.SharedEvent)]
        public bool IsDevice { get; set; }

        /// <summary>
        /// The three bool flags at the end are non-nullable, so each serializes as false when never
        /// set.
        /// </summary>
        [DataMember]
        [ViewModelProperty(ContextEvent = ContextViewModelEvent.SharedEvent)]
        public bool HealthProfessionalDisLicenseExistsAtImport { get; set; }
    }
}
