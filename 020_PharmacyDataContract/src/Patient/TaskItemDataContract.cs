/*
 * Carries one task item as a serializable data contract. It holds the task's own status, type,
 * dates, audit fields and payload, plus ids and display values for the records the task can relate
 * to: patient, prescription, assignee, care plan note, clinical service, appointment, work order,
 * completion and attached files. PatientFullName is the only computed member and is not
 * serialized. Clone builds a new instance member by member, cloning ClinicalServiceTitle and the
 * attachment collections and assigning the rest directly.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Address;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Prescription;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Patient.Enum;
using Pharmacy.DataContract.TaskItem;
using File = Pharmacy.DataContract.File;
using FollowUpType = Pharmacy.DataContract.Patient.Enum.FollowUpType;
using TaskItemStatus = Pharmacy.DataContract.Patient.Enum.TaskItemStatus;
using TaskItemType = Pharmacy.DataContract.TaskItem.TaskItemType;


namespace Pharmacy.DataContract.Patient
{
    /// <summary>
    /// ICloneable is listed again here, so ICloneable.Clone maps to the Clone declared below.
    /// </summary>
    [DataContract]
    public class TaskItemDataContract : DataContractBase, ICloneable
    {
        #region Properties

        /// <summary>
        /// The task's patient is carried twice, as a numeric id and as a Guid. Both are nullable,
        /// and this type never fills one from the other.
        /// </summary>
        [DataMember]
        public long? PatientId
        {
            get;
            set;
        }

        [DataMember]
        public Guid? PatientUniqueId
        {
            get;
            set;
        }

        [DataMember]
        public string PatientLastName
        {
            get;
            set;
        }

        [DataMember]
        public string PatientFirstName
        {
            get;
            set;
        }

        /// <summary>
        /// This member is computed and has no [DataMember], so it is not sent, and the receiver
        /// rebuilds it from the two name fields. string.Format renders null as empty, so a first
        /// name "F" with no last name gives "F ", and two null names give a single space.
        /// </summary>
        public string PatientFullName
        {
            get
            {
                return string.Format("{0} {1}", PatientFirstName, PatientLastName);
            }
        }

        [DataMember]
        public PersonGender PatientGender
        {
            get;
            set;
        }

        [DataMember]
        public DateTime? PatientBirthDate
        {
            get;
            set;
        }
        
        [DataMember]
        public string PatientDefaultPhoneNumber { get; set; }

        [DataMember]
        public bool IsAlert
        {
            get;
            set;
        }

        [DataMember]
        public string Description
        {
            get;
            set;
        }

        [DataMember]
        public string Comment
        {
            get;
            set;
        }

        /// <summary>
        /// FollowUpType, TaskItemStatus and TaskItemType resolve through the using aliases at the
        /// top of the file. The first two come from the Patient.Enum namespace and TaskItemType
        /// from the TaskItem namespace.
        /// </summary>
        [DataMember]
        public FollowUpType FollowUpType
        {
            get;
            set;
        }

        /// <summary>
        /// PrescriptionId, PrescriptionIdentifier, PrescriptionRxUniqueId, PrescriptionRxNumber and
        /// PrescriptionOriginalRxNumber are separate nullable keys. Clone copies each one
        /// separately, and nothing here keeps them consistent with each other.
        /// </summary>
        [DataMember]
        public long? PrescriptionId
        {
            get;
            set;
        }

        [DataMember]
        public Guid? PrescriptionIdentifier
        {
            get;
            set;
        }

        [DataMember]
        public Guid? PrescriptionRxUniqueId
        {
            get;
            set;
        }

        [DataMember]
        public long? PrescriptionRxNumber
        {
            get;
            set;
        }

        [DataMember]
        public long? PrescriptionOriginalRxNumber
        {
            get;
            set;
        }

        [DataMember]
        public string PrescriptionProductName
        {
            get;
            set;
        }

        [DataMember]
        public string PrescriptionMedicationStrength
        {
            get;
            set;
        }

        [DataMember]
        public string PrescriptionMedicationForm
        {
            get;
            set;
        }

        /// <summary>
        /// Unlike the prescription keys, this is not nullable, so a task with no prescription still
        /// carries the default RecordStatus value.
        /// </summary>
        [DataMember]
        public RecordStatus PrescriptionStatus
        {
            get;
            set;
        }

        [DataMember]
        public DateTime? PrescriptionWrittenDate { get; set; }

        [DataMember]
        public bool IsPrescriptionCompound { get; set; }

        /// <summary>
        /// AssignTo holds the assignee's Guid. AssignedToUserFullName is a separate display string
        /// and is not derived from it.
        /// </summary>
        [DataMember]
        public Guid? AssignTo
        {
            get;
            set;
        }

        [DataMember]
        public string AssignedToUserFullName
        {
            get;
            set;
        }
        
        [DataMember]
        public DateTime? DueDate
        {
            get;
            set;
        }

        /// <summary>
        /// Not nullable, so every serialized task carries a status, and an unset one serializes as
        /// the type's default value.
        /// </summary>
        [DataMember]
        public TaskItemStatus Status
        {
            get;
            set;
        }

        [DataMember]
        public Guid? CarePlanNoteUniqueId
        {
            get;
            set;
        }

        [DataMember]
        public string CarePlanName
        {
            get;
            set;
        }

        /// <summary>
        /// Unlike PrescriptionStatus and ClinicalServiceStatus, this is nullable, so a task without
        /// a care plan note can leave it null.
        /// </summary>
        [DataMember]
        public CarePlanStatus? CarePlanStatus
        {
            get;
            set;
        }

        [DataMember]
        public DateTime? CarePlanNoteCreationDate
        {
            get;
            set;
        }

        /// <summary>
        /// Kept as an opaque string. This type neither parses it nor checks its format.
        /// </summary>
        [DataMember]
        public string RecurrencePattern
        {
            get;
            set;
        }

        [DataMember]
        public Guid? CreationUserUniqueId
        {
            get;
            set;
        }

        [DataMember]
        public string CreationUserFullName
        {
            get;
            set;
        }

        /// <summary>
        /// Not nullable, so an unset CreationDate serializes as DateTime.MinValue. ModificationDate
        /// below is nullable.
        /// </summary>
        [DataMember]
        public DateTime CreationDate
        {
            get;
            set;
        }

        /// <summary>
        /// Clone copies neither ModificationUserFullName nor CreationUserFullName, so a clone has
        /// both set to null.
        /// </summary>
        [DataMember]
        public string ModificationUserFullName
        {
            get;
            set;
        }
        
        [DataMember]
        public Guid? ModificationUserUniqueId
        {
            get;
            set;
        }

        [DataMember]
        public DateTime? ModificationDate
        {
            get;
            set;
        }

        /// <summary>
        /// Stored as a nullable date instead of a flag.
        /// </summary>
        [DataMember]
        public DateTime? Deleted
        {
            get;
            set;
        }

        /// <summary>
        /// TaskItemExceptionUniqueId and ExceptionDate are carried together, but nothing in this
        /// type requires one when the other is set.
        /// </summary>
        [DataMember]
        public Guid? TaskItemExceptionUniqueId
        {
            get;
            set;
        }

        [DataMember]
        public DateTime? ExceptionDate
        {
            get;
            set;
        }

        [DataMember]
        public Guid? ClinicalServiceUniqueId
        {
            get;
            set;
        }

        /// <summary>
        /// Like PrescriptionStatus, this is not nullable, so it carries a value even when
        /// ClinicalServiceUniqueId is null.
        /// </summary>
        [DataMember]
        public RecordStatus ClinicalServiceStatus
        {
            get;
            set;
        }

        [DataMember]
        public long? ClinicalServiceNumber
        {
            get;
            set;
        }
        
        /// <summary>
        /// This is a reference type. Clone gives the copy its own StringDataContract through
        /// ClinicalServiceTitle.Clone cast with as, and keeps null when the title is null.
        /// </summary>
        [DataMember]
        public StringDataContract ClinicalServiceTitle
        {
            get;
            set;
        }

        [DataMember]
        public DateTime? ClinicalServiceDate
        {
            get;
            set;
        }

        [DataMember]
        public Guid? AppointmentUniqueId
        {
            get;
            set;
        }

        /// <summary>
        /// PatientLinkGuid, UserAccountGuid and UserAccountDependentGuid are independent nullable
        /// Guids. WorkOrderUserAccountGuid below is a separate field, not a copy of
        /// UserAccountGuid.
        /// </summary>
        [DataMember]
        public Guid? PatientLinkGuid { get; set; }

        [DataMember]
        public Guid? UserAccountGuid { get; set; }

        [DataMember]
        public TaskItemType Type { get; set; }

        /// <summary>
        /// PayloadReferenceNumber and Payload are kept as strings, and this type neither reads nor
        /// validates their content.
        /// </summary>
        [DataMember]
        public string PayloadReferenceNumber { get; set; }

        [DataMember]
        public string Payload { get; set; }
        #endregion

        #region DataMember

        /// <summary>
        /// The task's work-order details, all nullable. The region label does not affect
        /// serialization, which follows each [DataMember].
        /// </summary>
        [DataMember]
        public Guid? WorkOrderUniqueId { get; set; }
        
        [DataMember]
        public DateTime? WorkOrderDate { get; set; }

        [DataMember]
        public DateTime? WorkOrderDueDate { get; set; }

        [DataMember]
        public long? WorkOrderNum { get; set; }

        [DataMember]
        public string WorkOrderComment { get; set; }

        [DataMember]
        public DeliveryRouteType? WorkOrderDeliveryRouteType { get; set; }

        [DataMember]
        public string WorkOrderDeliveryComment { get; set; }

        [DataMember]
        public WorkOrderSource? WorkOrderSource { get; set; }

        [DataMember]
        public Guid? WorkOrderUserAccountGuid { get; set; }
        #endregion
        
        /// <summary>
        /// Completion details: the completing user's id and name, the completion date and a note,
        /// all optional.
        /// </summary>
        [DataMember]
        public Guid? CompletionUserUniqueId { get; set; }

        [DataMember]
        public string CompletionUserFullName { get; set; }

        [DataMember]
        public DateTime? CompletionDate { get; set; }

        [DataMember]
        public string CompletionNote { get; set; }

        [DataMember]
        public Guid? UserAccountDependentGuid { get; set; }
        
        /// <summary>
        /// AttachedImages is an array and Files is a List. Clone keeps each container type when it
        /// copies them.
        /// </summary>
        [DataMember]
        public File.AttachedImageDataContract[] AttachedImages { get; set; }

        [DataMember]
        public List<File.FileInfoDataContract> Files { get; set; }
        #region ICloneable

        /// <summary>
        /// Builds a new instance member by member. ClinicalServiceTitle and every element of
        /// AttachedImages and Files are cloned through their own Clone, so the copy gets its own
        /// element objects. Null collections stay null, and empty ones become new empty
        /// collections.
        /// </summary>
        new public object Clone()
        {
            // Elements are converted with as, so an element whose Clone returns a different type
            // becomes null in the copy. Id and UniqueId are copied as well, so the copy carries
            // the original's keys.
            return new TaskItemDataContract
            {
                Id = Id,
                UniqueId = UniqueId,
                PatientId = this.PatientId,
                PatientUniqueId = this.PatientUniqueId,
                PatientLastName = this.PatientLastName,
                PatientFirstName = this.PatientFirstName,
                PatientGender = this.PatientGender,
                PatientBirthDate = this.PatientBirthDate,
                PatientDefaultPhoneNumber = this.PatientDefaultPhoneNumber,
                IsAlert = this.IsAlert,
                Description = this.Description,
                Comment = this.Comment,
                FollowUpType = this.FollowUpType,
                PrescriptionId = this.PrescriptionId,
                PrescriptionRxUniqueId = this.PrescriptionRxUniqueId,
                PrescriptionIdentifier = this.PrescriptionIdentifier,
                PrescriptionRxNumber = this.PrescriptionRxNumber,
                PrescriptionOriginalRxNumber = this.PrescriptionOriginalRxNumber,
                PrescriptionProductName = this.PrescriptionProductName,
                PrescriptionMedicationStrength = this.PrescriptionMedicationStrength,
                PrescriptionMedicationForm = this.PrescriptionMedicationForm,
                PrescriptionStatus = this.PrescriptionStatus,
                PrescriptionWrittenDate = this.PrescriptionWrittenDate,
                IsPrescriptionCompound = this.IsPrescriptionCompound,
                AssignTo = this.AssignTo,
                AssignedToUserFullName = this.AssignedToUserFullName,
                DueDate = this.DueDate,
                Status = this.Status,
                CarePlanNoteUniqueId = this.CarePlanNoteUniqueId,
                CarePlanName = this.CarePlanName,
                CarePlanStatus = this.CarePlanStatus,
                CarePlanNoteCreationDate = this.CarePlanNoteCreationDate,
                RecurrencePattern = this.RecurrencePattern,
                CreationUserUniqueId = this.CreationUserUniqueId,
                CreationDate = this.CreationDate,
                ModificationUserUniqueId = this.ModificationUserUniqueId,
                ModificationDate = this.ModificationDate,
                Deleted = this.Deleted,
                TaskItemExceptionUniqueId = this.TaskItemExceptionUniqueId,
                ExceptionDate = this.ExceptionDate,
                ClinicalServiceUniqueId = this.ClinicalServiceUniqueId,
                ClinicalServiceStatus = this.ClinicalServiceStatus,
                ClinicalServiceNumber = this.ClinicalServiceNumber,
                ClinicalServiceTitle = ClinicalServiceTitle != null ? ClinicalServiceTitle.Clone() as StringDataContract : null,
                ClinicalServiceDate = this.ClinicalServiceDate,
                AppointmentUniqueId = this.AppointmentUniqueId,
                Type = this.Type,
                PayloadReferenceNumber = this.PayloadReferenceNumber,
                Payload = this.Payload,
                WorkOrderUniqueId = this.WorkOrderUniqueId,
                WorkOrderDate = this.WorkOrderDate,
                WorkOrderDueDate = this.WorkOrderDueDate,
                WorkOrderNum = this.WorkOrderNum,
                WorkOrderComment = this.WorkOrderComment,
                WorkOrderDeliveryRouteType = this.WorkOrderDeliveryRouteType,
                WorkOrderDeliveryComment = this.WorkOrderDeliveryComment,
                WorkOrderSource = this.WorkOrderSource,
                WorkOrderUserAccountGuid = this.WorkOrderUserAccountGuid,
                PatientLinkGuid = this.PatientLinkGuid,
                UserAccountGuid = this.UserAccountGuid,
                CompletionUserUniqueId = this.CompletionUserUniqueId,
                CompletionUserFullName = this.CompletionUserFullName,
                CompletionDate = this.CompletionDate,
                CompletionNote = this.CompletionNote,
                UserAccountDependentGuid = this.UserAccountDependentGuid,
                AttachedImages = this.AttachedImages != null ? this.AttachedImages.Select(ai => { return ai.Clone() as File.AttachedImageDataContract; }).ToArray() : null,
                Files = this.Files != null ? this.Files.Select(ai => { return ai.Clone() as File.FileInfoDataContract; }).ToList() : null
            };
        }
        #endregion
    }
}
