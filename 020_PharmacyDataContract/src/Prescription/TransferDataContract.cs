/*
 * Records a prescription transfer: its type, date and quantity, the other establishment's identity
 * and contact details, the pharmacists involved, and the remaining refills and quantities.
 * Attributes carry the rules: UTC dates, non-empty creation-user and user-pharmacist ids, valid
 * enums, decimal ranges with resource-based messages, and printing metadata that names which
 * fields print and with which formatter. Clone copies every member straight across, and
 * TransferDataContractCollection lets a list of transfers serialize as one collection.
 */
using System;
using System.Collections.Generic;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Validator;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.DataContract.Ressource.Prescription;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class TransferDataContract : DataContractBase, ICloneable
    {
        #region Properties
        [DataMember, UtcDateValidator]
        public DateTime CreationDate { get; set; }

        /// <summary>
        /// Like UserPharmacistUniqueId, this must not be Guid.Empty; ContactedPharmacistUniqueId,
        /// by contrast, may be null.
        /// </summary>
        [DataMember, NotGuidEmptyValidator]
        public Guid CreationUserUniqueId { get; set; }

        [DataMember, ValidEnumValidator]
        public TransferType Type { get; set; }

        [DataMember, UtcDateValidator]
        public DateTime TransferDate { get; set; }

        /// <summary>
        /// Zero is allowed here because the lower bound is inclusive. A value outside the range
        /// reports the TransferredQtyInvalid message from TransferDataContractRes.
        /// </summary>
        [DataMember, NullDecimalRangeValidator("0.0", RangeBoundaryType.Inclusive, "922337203685477.5807", RangeBoundaryType.Inclusive, true, ErrorMessageResourceType = typeof(TransferDataContractRes), ErrorMessageResourceName = "TransferredQtyInvalid")]
        public decimal? TransferredQty { get; set; }

        [DataMember]
        public Guid? EstablishmentUniqueId { get; set; }

        [DataMember, PrintingMetaData(PrintingMetaDataItem.EstablishmentName)]
        public string EstablishmentName { get; set; }

        [DataMember, PrintingMetaData(PrintingMetaDataItem.EstablishmentAddress)]
        public string EstablishmentAddress { get; set; }

        [DataMember, PrintingMetaData(PrintingMetaDataItem.EstablishmentCity)]
        public string EstablishmentCity { get; set; }

        /// <summary>
        /// The printing metadata routes the province through ProvinceFormatter and the phone and
        /// fax numbers through PhoneNumberFormatter.
        /// </summary>
        [DataMember, ValidEnumValidator, PrintingMetaData(PrintingMetaDataItem.EstablishmentProvince, typeof(Infrastructure.DataContract.Formatter.ProvinceFormatter))]
        public EnumCanadaProvince EstablishmentProvince { get; set; }

        [DataMember, PrintingMetaData(PrintingMetaDataItem.EstablishmentPostalCode)]
        public string EstablishmentPostalCode { get; set; }

        [DataMember, PrintingMetaData(PrintingMetaDataItem.EstablishmentPhoneNumber, typeof(Infrastructure.DataContract.Formatter.PhoneNumberFormatter))]
        public string EstablishmentPhoneNumber { get; set; }

        [DataMember]
        public Guid? EstablishmentChainUniqueId { get; set; }

        [DataMember]
        public Guid? EstablishmentTypeUniqueId { get; set; }

        [DataMember, UtcDateValidator]
        public DateTime? EstablishmentTimeStamp { get; set; }

        [DataMember, PrintingMetaData(PrintingMetaDataItem.EstablishmentFaxNumber, typeof(Infrastructure.DataContract.Formatter.PhoneNumberFormatter))]
        public string EstablishmentFaxNumber { get; set; }

        [DataMember, PrintingMetaData(PrintingMetaDataItem.EstablishmentDisLocationId)]
        public string EstablishmentDisLocationId { get; set; }

        [DataMember]
        public Guid? ContactedPharmacistUniqueId { get; set; }

        /// <summary>
        /// Both the id and the full HealthProfessionalDataContract are kept. Clone copies each on
        /// its own, and nothing here keeps the two in step.
        /// </summary>
        [DataMember]
        public HealthProfessionalDataContract ContactedPharmacist { get; set; }

        [DataMember, NotGuidEmptyValidator]
        public Guid UserPharmacistUniqueId { get; set; }

        [DataMember]
        public HealthProfessionalDataContract UserPharmacist { get; set; }

        [DataMember, PrintingMetaData(PrintingMetaDataItem.OriginalRxNumber)]
        public string OriginalRxNumber { get; set; }

        [DataMember, UtcDateValidator]
        public DateTime? FirstServiceDate { get; set; }

        [DataMember, UtcDateValidator]
        public DateTime? LastServiceDate { get; set; }

        [DataMember]
        public bool IsManualFaxNumber { get; set; }

        /// <summary>
        /// The value is limited to two characters; for example, "12" fits but "100" fails
        /// validation.
        /// </summary>
        [DataMember, NullStringLengthValidator(2), PrintingMetaData(PrintingMetaDataItem.RemainingRefills)]
        public string RemainingRefills { get; set; }

        /// <summary>
        /// Unlike TransferredQty, the lower bound here is exclusive, so 0 fails and only amounts
        /// above zero pass. The print pattern "0.##", read as a .NET custom format, shows 2.456 as
        /// 2.46 and 3 as 3.
        /// </summary>
        [DataMember, NullDecimalRangeValidator("0.0", RangeBoundaryType.Exclusive, "922337203685477.5807", RangeBoundaryType.Inclusive, true, ErrorMessageResourceType = typeof(TransferDataContractRes), ErrorMessageResourceName = "RemainingQtyInvalid"), PrintingMetaData(PrintingMetaDataItem.RemainingQty, "0.##")]
        public decimal? RemainingQty { get; set; }

        /// <summary>
        /// Uses the same exclusive range as RemainingQty, with its own QtyTotalIssuedInvalid
        /// message.
        /// </summary>
        [DataMember, NullDecimalRangeValidator("0.0", RangeBoundaryType.Exclusive, "922337203685477.5807", RangeBoundaryType.Inclusive, true, ErrorMessageResourceType = typeof(TransferDataContractRes), ErrorMessageResourceName = "QtyTotalIssuedInvalid")]
        public decimal? QtyTotalIssued { get; set; }

        /// <summary>
        /// This flag has three states: true, false or not set.
        /// </summary>
        [DataMember]
        public bool? NeverFilled { get; set; }

        [DataMember]
        public bool DisAccepted { get; set; }

        [DataMember]
        public bool IsElectronic { get; set; }

        [DataMember]
        public EntityLinkDataContract EntityLink { get; set; }

        /// <summary>
        /// Complete and DisAccepted are plain flags; nothing here sets them, and Clone copies them
        /// as they are.
        /// </summary>
        [DataMember]
        public bool Complete { get; set; }
        #endregion

        #region Methods
        public object Clone()
        {
            // Every member is assigned directly, with no Clone or conversion call. Whatever
            // objects ContactedPharmacist, UserPharmacist and EntityLink refer to are therefore
            // shared by the source and the copy if they are reference types, so editing them
            // through the copy changes the source.
            return new TransferDataContract
            {
                Id = Id,
                UniqueId = UniqueId,
                CreationDate = CreationDate, 
                CreationUserUniqueId = CreationUserUniqueId, 
                Type = Type, 
                TransferDate = TransferDate,
                TransferredQty = TransferredQty,
                EstablishmentUniqueId = EstablishmentUniqueId,
                EstablishmentName = EstablishmentName,
                EstablishmentAddress = EstablishmentAddress,
                EstablishmentCity = EstablishmentCity,
                EstablishmentProvince = EstablishmentProvince,
                EstablishmentPostalCode = EstablishmentPostalCode,
                EstablishmentPhoneNumber = EstablishmentPhoneNumber,
                EstablishmentChainUniqueId = EstablishmentChainUniqueId,
                EstablishmentTypeUniqueId = EstablishmentTypeUniqueId,
                EstablishmentTimeStamp = EstablishmentTimeStamp,
                EstablishmentFaxNumber = EstablishmentFaxNumber,
                EstablishmentDisLocationId = EstablishmentDisLocationId,
                ContactedPharmacistUniqueId = ContactedPharmacistUniqueId,
                UserPharmacistUniqueId = UserPharmacistUniqueId,
                OriginalRxNumber = OriginalRxNumber,
                FirstServiceDate = FirstServiceDate,
                LastServiceDate = LastServiceDate,
                IsManualFaxNumber = IsManualFaxNumber,
                RemainingRefills = RemainingRefills,
                RemainingQty = RemainingQty,
                QtyTotalIssued = QtyTotalIssued,
                EntityLink = EntityLink,
                NeverFilled = NeverFilled,
                DisAccepted = DisAccepted,
                ContactedPharmacist = ContactedPharmacist,
                UserPharmacist = UserPharmacist,
                IsElectronic = IsElectronic,
                Complete = Complete
            };
        }
        #endregion
    }

    /// <summary>
    /// Serializes as a collection contract. It adds nothing to List&lt;TransferDataContract&gt; and
    /// has no Clone of its own.
    /// </summary>
    [CollectionDataContract]
    public class TransferDataContractCollection : List<TransferDataContract>
    {
    }
}
