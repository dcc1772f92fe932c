/*
 * Identifies a prescription service and carries its status, dates, options, attached images and
 * links to related records as one serializable contract. Rules come from attributes:
 * PatientUniqueId must not be Guid.Empty, RxNumber and TxNumber are validated as nested objects,
 * dates use UtcDateValidator, and most enum options use ValidEnumValidator. Two separate groups
 * record state: RxStatus with its detail, time, prescriber and note, and Status with its time,
 * user, user name and reason.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Validator;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.DIS;




namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class RxIdentification
    {
        [DataMember]
        [NotGuidEmptyValidator(MessageTemplate = "NotGuidEmptyValidator")]
        public Guid PatientUniqueId { get; set; }

        /// <summary>
        /// ObjectValidator runs the validation declared on the RxNumber type itself, so rules
        /// inside that type apply here too; the same applies to TxNumber below.
        /// </summary>
        [DataMember]
        [ObjectValidator()]
        public RxNumber RxNumber { get; set; }

        [DataMember]
        [ObjectValidator()]
        public TxNumber TxNumber { get; set; }

        /// <summary>
        /// Unlike RxNumber, this carries no ObjectValidator, so its contents are not validated with
        /// the parent; the same holds for OriginalTxNumber.
        /// </summary>
        [DataMember]
        [PrintingMetaData(PrintingMetaDataItem.OriginalRxNumber)]
        public RxNumber OriginalRxNumber { get; set; }

        /// <summary>
        /// IgnoreNulls lets a null date pass, so UtcDateValidator checks only a date that is set;
        /// ServiceDate follows the same pattern.
        /// </summary>
        [DataMember]
        [UtcDateValidator(MessageTemplate = "UtcDateValidator")]
        [IgnoreNulls()]
        [ViewModelProperty(CanBeMandatory = true)]
        public DateTime? WrittenDate { get; set; }

        [DataMember]
        [UtcDateValidator(MessageTemplate = "UtcDateValidator")]
        [IgnoreNulls()]
        [ViewModelProperty(CanBeMandatory = true)]
        public DateTime? ServiceDate { get; set; }

        /// <summary>
        /// It has no IgnoreNulls, unlike WrittenDate and ServiceDate, so UtcDateValidator also
        /// receives null values.
        /// </summary>
        [DataMember]
        [UtcDateValidator(MessageTemplate = "UtcDateValidator")]
        public DateTime? RxExpiryDate { get; set; }

        [DataMember]
        [ValidEnumValidator(MessageTemplate = "ValidEnumValidator")]
        [ViewModelProperty(CanBeMandatory = true)]
        public PrescriptionAttribute Attribute { get; set; }

        [DataMember]
        [ValidEnumValidator(MessageTemplate = "ValidEnumValidator")]
        public DUROptions DUROptions { get; set; }

        [DataMember]
        [ValidEnumValidator(MessageTemplate = "ValidEnumValidator")]
        public ProductSelection ProductSelection { get; set; }

        [DataMember]
        [ValidEnumValidator(MessageTemplate = "ValidEnumValidator")]
        public ProductSubstitutionReason ProductSubstitutionReason { get; set; }

        /// <summary>
        /// Nullable and unvalidated, unlike ProductSubstitutionReason above, so null stands for
        /// "not given".
        /// </summary>
        [DataMember]
        public ProductSubstitution? ProductSubstitution { get; set; }

        /// <summary>
        /// RxStatus has no validator, and its companion members below are all nullable, so a status
        /// can arrive without detail, time, prescriber or note.
        /// </summary>
        [DataMember]
        public RxStatus RxStatus { get; set; }

        [DataMember]
        public Guid? RxStatusDetail { get; set; }

        [DataMember]
        public DateTime? RxStatusDateTime { get; set; }

        [DataMember]
        public HealthProfessionalDataContract RxStatusPrescriber { get; set; }

        /// <summary>
        /// The note is validated as a nested object.
        /// </summary>
        [DataMember]
        [ObjectValidator(MessageTemplate = "ObjectValidator")]
        public NoteDataContract RxStatusNote { get; set; }

        [DataMember]
        public bool IsIncludedInDurAnalysis { get; set; }

        [DataMember]
        public Guid? TransferredToEstablishmentUniqueId { get; set; }

        /// <summary>
        /// A plain int that is also a printing item, so an unset index prints as 0.
        /// </summary>
        [DataMember]
        [PrintingMetaData(PrintingMetaDataItem.ServiceIndex)]
        public int ServiceIndex { get; set; }
        
        /// <summary>
        /// Holds the creation date of the service
        /// </summary>
        [DataMember]
        [PrintingMetaData(PrintingMetaDataItem.CreationDate)]
        public DateTime CreationDate { get; set; }

        [DataMember]
        public Guid CreationUserUniqueId { get; set; }

        /// <summary>
        /// Its NotGuidEmptyValidator gets "ReadUpdateDelete" as a constructor argument instead of a
        /// MessageTemplate, unlike the one on PatientUniqueId.
        /// </summary>
        [DataMember]
        [NotGuidEmptyValidator("ReadUpdateDelete")]
        public Guid PrescriptionIdentifier { get; set; }

        /// <summary>
        /// Non-nullable flags, so an omitted value reads as false.
        /// </summary>
        [DataMember]
        public bool CanDeleteService { get; set; }

        [DataMember]
        public bool CanDeleteOriginal { get; set; }
        /// <summary>
        /// This contain a array of image for the tx record
        /// </summary>
        [DataMember]
        public AttachedImageDataContract[] AttachedImages { get; set; }
        [DataMember]
        [ViewModelProperty(CanBeMandatory = true)]
        public Guid? TreatmentTypeUniqueId { get; set; }
        /// <summary>
        /// Null when no dispenser transmission number exists.
        /// </summary>
        [DataMember]
        public long? DispenserTransmissionNumber { get; set; }



        /// <summary>
        /// This contain a array of image at service level
        /// </summary>
        [DataMember]
        public AttachedImageDataContract[] ServiceAttachedImages { get; set; }

        /// <summary>
        /// The full name ties the type to the Pharmacy.DataContract.Common namespace, which is not
        /// imported in this file.
        /// </summary>
        [DataMember]
        public Pharmacy.DataContract.Common.RecordStatus Status { get; set; }

        [DataMember]
        public DateTime? StatusDateTime { get; set; }

        [DataMember]
        public Guid? StatusUserUniqueId { get; set; }

        [DataMember]
        public Guid? StatusReason { get; set; }

        [DataMember]
        public string StatusUserName { get; set; }

        [DataMember]
        public DateTime? RxStatusReleaseDateTime { get; set; }


        /// <summary>
        /// Each linked-record contract below is a separate member with nothing initializing it, so
        /// any of them may be null.
        /// </summary>
        [DataMember]
        public PrescriptionLinkedProfessionalServicesDataContract PrescriptionLinkedProfessionalServices
        {
            get; set;
        }

        [DataMember]
        public PrescriptionLinkedRxDataContract PrescriptionLinkedSourceRx { get; set; }

        [DataMember]
        public PrescriptionLinkedCarePlanNotesDataContract PrescriptionLinkedCarePlanNotes { get; set; }

        [DataMember]
        public PrescriptionLinkedTaskItemFollowUpsDataContract PrescriptionLinkedTaskItemFollowUps { get; set; }

        [DataMember]
        public PrescriptionLinkedWorkOrdersDataContract PrescriptionLinkedWorkOrders { get; set; }

        /// <summary>
        /// ServiceId is a plain long, so an unset id reads as 0, whereas LastPrescriptionServiceId
        /// is nullable and uses null for "none".
        /// </summary>
        [DataMember]
        public long ServiceId { get; set; }

        [DataMember]
        public long? LastPrescriptionServiceId { get; set; }
        [DataMember]
        public TxNumber OriginalTxNumber { get; set; }

        /// <summary>
        /// Null when no vaccination is linked.
        /// </summary>
        [DataMember]
        public Guid? LinkedVaccinationUniqueId { get; set; }

        [DataMember]
        public PrescriptionLinkedEmergencyDrugAdministrationDataContract LinkedEmergencyDrugAdministration { get; set; }

    }
}
