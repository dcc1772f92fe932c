/*
 * Serializable record of one prescription transfer: who created it and when, its type and date,
 * the quantity, a snapshot of the other establishment's identity and contact details, the
 * pharmacists involved and status flags. Validators mark which members must hold UTC dates,
 * non-empty ids or valid enum values, and printing metadata tags the establishment fields that
 * appear on print.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Validator;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Prescription.Enum;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class RxTransferInformation
    {
        /// <summary>
        /// Type starts as TransferType.None for code that calls new; a deserialized instance skips
        /// this constructor and takes Type from the payload, or the enum's zero value when it is
        /// absent.
        /// </summary>
        public RxTransferInformation()
        {
            Type = TransferType.None;
        }

        [DataMember]
        [UtcDateValidator(MessageTemplate = "UtcDateValidator")]
        public DateTime CreationDate { get; set; }

        /// <summary>
        /// Guid members start as Guid.Empty; CreationUserUniqueId, TransferUniqueId and
        /// UserPharmacistUniqueId carry NotGuidEmptyValidator, while the nullable establishment and
        /// contacted pharmacist ids carry none.
        /// </summary>
        [DataMember]
        [NotGuidEmptyValidator(MessageTemplate = "NotGuidEmptyValidator")]
        public Guid CreationUserUniqueId { get; set; }

        [DataMember]
        [NotGuidEmptyValidator(MessageTemplate = "NotGuidEmptyValidator")]
        public Guid TransferUniqueId { get; set; }

        [DataMember]
        [ValidEnumValidator(MessageTemplate = "ValidEnumValidator")]
        public TransferType Type { get; set; }

        [DataMember]
        [UtcDateValidator(MessageTemplate = "UtcDateValidator")]
        public DateTime TransferDate { get; set; }

        [DataMember]
        [NullSingleRangeValidator(0f, RangeBoundaryType.Inclusive, float.MaxValue, RangeBoundaryType.Inclusive, true, MessageTemplate = "RangeValidator")]
        [ViewModelProperty(CanBeMandatory = true)]
        public decimal? TransferredQty { get; set; }

        [DataMember]
        public Guid? EstablishmentUniqueId { get; set; }

        /// <summary>
        /// Name, first address line, city and postal code are tagged for printing; phone, fax and
        /// the DIS location id are not.
        /// </summary>
        [DataMember]
        [PrintingMetaData(PrintingMetaDataItem.EstablishmentName)]
        public string EstablishmentName { get; set; }

        [DataMember]
        [PrintingMetaData(PrintingMetaDataItem.EstablishmentAddressLine1)]
        public string EstablishmentAddress { get; set; }

        [DataMember]
        [PrintingMetaData(PrintingMetaDataItem.EstablishmentCity)]
        public string EstablishmentCity { get; set; }

        /// <summary>
        /// EstablishmentProvince is non-nullable and carries ValidEnumValidator, so it always holds
        /// a value, its enum's zero value by default.
        /// </summary>
        [DataMember]
        [ValidEnumValidator(MessageTemplate = "ValidEnumValidator")]
        public EnumCanadaProvince EstablishmentProvince { get; set; }

        [DataMember]
        [PrintingMetaData(PrintingMetaDataItem.EstablishmentPostalCode)]
        public string EstablishmentPostalCode { get; set; }

        [DataMember]
        public string EstablishmentPhoneNumber { get; set; }

        [DataMember]
        public Guid? EstablishmentChainUniqueId { get; set; }

        [DataMember]
        public Guid? EstablishmentTypeUniqueId { get; set; }

        [DataMember]
        [UtcDateValidator(MessageTemplate = "UtcDateValidator")]
        public DateTime? EstablishmentTimeStamp { get; set; }

        [DataMember]
        public string EstablishmentFaxNumber { get; set; }

        [DataMember]
        public string EstablishmentDisLocationId { get; set; }

        /// <summary>
        /// The id and the full HealthProfessionalDataContract in ContactedPharmacist are separate
        /// members, as are UserPharmacistUniqueId and UserPharmacist; setting one does not update
        /// the other.
        /// </summary>
        [DataMember]
        public Guid? ContactedPharmacistUniqueId { get; set; }

        [DataMember]
        [NotGuidEmptyValidator(MessageTemplate = "NotGuidEmptyValidator")]
        public Guid UserPharmacistUniqueId { get; set; }

        [DataMember]
        public HealthProfessionalDataContract ContactedPharmacist { get; set; }

        [DataMember]
        public HealthProfessionalDataContract UserPharmacist { get; set; }

        [DataMember]
        public bool IsManualFaxNumber { get; set; }

        [DataMember]
        public EntityLinkDataContract EntityLink { get; set; }

        /// <summary>
        /// These three status flags default to false and carry no validation.
        /// </summary>
        [DataMember]
        public bool DisAccepted { get; set; }

        [DataMember]
        public bool Complete { get; set; }

        [DataMember]
        public bool IsElectronic { get; set; }
    }
}
