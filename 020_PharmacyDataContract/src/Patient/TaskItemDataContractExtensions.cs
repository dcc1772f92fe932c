/*
 * Extension methods on a single task item. They classify it (follow-up, active dashboard item,
 * from the patient portal, identity verification, pending update), build localized completion
 * text, and convert it to an exception record, a patient or a note. The fill methods write into
 * the task: FillPrescriptionServiceInfos copies prescription fields, and FillPayload sends
 * fax-inbox tasks to FillPayloadTransferRx or FillPayloadNewRx, which serialize a request contract
 * into Payload. The collection extensions rely on IsActiveDashboardItem,
 * ConvertPayloadToPatientDataContract and ExtractNote from here.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.Common.Extension;
using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Ixbenia.Data;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.TaskItem;
using System.Collections.Generic;
using Pharmacy.DataContract.Note;
using System.Linq;
using TaskItemType = Pharmacy.DataContract.TaskItem.TaskItemType;
using TaskItemStatus = Pharmacy.DataContract.Patient.Enum.TaskItemStatus;
using FollowUpType = Pharmacy.DataContract.Patient.Enum.FollowUpType;

namespace Pharmacy.DataContract.Patient
{
    public static class TaskItemDataContractExtensions
    {
        /// <summary>
        /// The task must not be null. A missing exception id or exception date becomes its type's
        /// default value, and every other field is copied as it is.
        /// </summary>
        public static TaskItemExceptionDataContract ToTaskItemException(this TaskItemDataContract taskItem)
        {
            return new TaskItemExceptionDataContract()
            {
                UniqueId = taskItem.TaskItemExceptionUniqueId.GetValueOrDefault(),
                TaskItemUniqueId = taskItem.UniqueId,
                ExceptionDate = taskItem.ExceptionDate.GetValueOrDefault(),
                PatientUniqueId = taskItem.PatientUniqueId,
                IsAlert = taskItem.IsAlert,
                Description = taskItem.Description,
                Comment = taskItem.Comment,
                FollowUpType = taskItem.FollowUpType,
                PrescriptionRxUniqueId = taskItem.PrescriptionRxUniqueId,
                AssignTo = taskItem.AssignTo,
                DueDate = taskItem.DueDate,
                Status = taskItem.Status,
                CarePlanNoteUniqueId = taskItem.CarePlanNoteUniqueId,
                CreationUserUniqueId = taskItem.CreationUserUniqueId,
                CreationDate = taskItem.CreationDate,
                ModificationUserUniqueId = taskItem.ModificationUserUniqueId,
                ModificationDate = taskItem.ModificationDate,
                Deleted = taskItem.Deleted,
                ClinicalServiceUniqueId = taskItem.ClinicalServiceUniqueId
            };
        }

        public static bool IsFollowUp(this TaskItemDataContract taskItem)
        {
            return (taskItem.Type == TaskItemType.FollowUp);
        }

        /// <summary>
        /// Every task that isn't a follow-up counts as a dashboard item.
        /// </summary>
        public static bool IsDashboardItem(this TaskItemDataContract taskItem)
        {
            return (!taskItem.IsFollowUp());
        }

        public static bool IsActiveDashboardItem(this TaskItemDataContract taskItem)
        {
            // Active means three things: the status is at or below Waiting in the enum's numeric
            // order, Deleted has no value, and the task isn't a follow-up. Reordering the
            // TaskItemStatus values would change which statuses count as active.
            return (taskItem.Status <= TaskItemStatus.Waiting) && !taskItem.Deleted.HasValue && taskItem.IsDashboardItem();
        }

        public static bool IsFromPatientPortal(this TaskItemDataContract taskItem)
        {
            // A task comes from the patient portal when it has a non-blank payload reference
            // number. A null task gives false.
            return !String.IsNullOrWhiteSpace(taskItem?.PayloadReferenceNumber);
        }

        public static string CompletedStatus(this TaskItemDataContract taskItem)
        {
            if (taskItem == null)
            {
                return null;
            }

            // NotExecuted tasks use the refused text with the user and date, even when those are
            // empty. Other statuses use CompletionUserAndDate, which is null unless both the user
            // name and the date are set.
            if (taskItem.Status == TaskItemStatus.NotExecuted)
            {
                return String.Format(Ressource.Patient.TaskItemDataContract.RefusedUserAndDateText, taskItem.CompletionUserFullName, taskItem.CompletionDateString());
            }
            return taskItem.CompletionUserAndDate();
        }

        public static string CompletionDateString(this TaskItemDataContract taskItem)
        {
            if (taskItem == null)
            {
                return null;
            }

            if (!taskItem.CompletionDate.HasValue)
            {
                return null;
            }
            // ToLocalTime treats Utc and Unspecified values as UTC and leaves Local values as they
            // are. The result is then formatted for the current UI culture.
            return taskItem.CompletionDate.Value.ToLocalTime().GetLocalizedDateTime(CultureInfo.CurrentUICulture);
        }

        public static string CompletionUserAndDate(this TaskItemDataContract taskItem)
        {
            if (taskItem == null || String.IsNullOrEmpty(taskItem.CompletionUserFullName) || !taskItem.CompletionDate.HasValue)
            {
                return null;
            }
            return string.Format(Ressource.Patient.TaskItemDataContract.CompletionUserAndDateText, taskItem.CompletionUserFullName, taskItem.CompletionDateString());
        }

        public static PatientDataContract ConvertPayloadToPatientDataContract(this TaskItemDataContract taskItem, Infrastructure.DataContract.Enum.EnumCanadaProvince defaultProvince, bool createPharmacyLinkProfiles = true)
        {
            if (taskItem == null)
            {
                return null;
            }

            // The task, the default province and the profile flag are passed to
            // ToPatientDataContract, which decides whether a patient is produced from the
            // deserialized payload.
            return taskItem.Payload.Deserialize().ToPatientDataContract(taskItem, defaultProvince, createPharmacyLinkProfiles);
        }

        public static bool IsIdentityVerificationTaskItem(this TaskItemDataContract taskItem)
        {
            // True only when the payload deserializes and the result is an identity verification
            // task. A failed deserialization gives false without looking at the contract.
            return taskItem.Payload.DeserializeOut(out TaskItemPayloadDataContract payloadDataContract) && payloadDataContract.IsIdentityVerificationTask();
        }
        public static bool IsPendingUpdateTaskItem(this TaskItemDataContract taskItem)
        {
            // A pending update is an active dashboard task of type PatientDataDifferences.
            return taskItem.IsActiveDashboardItem() && taskItem.Type == TaskItemType.PatientDataDifferences;
        }

        public static void FillPrescriptionServiceInfos(this TaskItemDataContract taskItem, PrescriptionServiceDataContract prescriptionService)
        {
            if (taskItem == null)
            {
                return;
            }

            // The null-conditional chains mean that a null service, PrescriptionSpecific or Common
            // sets the matching fields to null rather than keeping old values.
            taskItem.PrescriptionId = prescriptionService?.PrescriptionSpecific?.Id;
            taskItem.PrescriptionIdentifier = prescriptionService?.PrescriptionSpecific?.PrescriptionIdentifier;
            taskItem.PrescriptionRxNumber = prescriptionService?.PrescriptionSpecific?.RxNumber;
            taskItem.PrescriptionProductName = prescriptionService?.Common?.ProductName;
            taskItem.PrescriptionMedicationStrength = prescriptionService?.Common?.MedicationStrength;
            taskItem.PrescriptionMedicationForm = prescriptionService?.Common?.MedicationForm;
            // WrittenDate is replaced only when PrescriptionSpecific exists. SpecifyKind marks the
            // value as Utc without shifting its clock time.
            if (prescriptionService?.PrescriptionSpecific != null)
            {
                taskItem.PrescriptionWrittenDate = DateTime.SpecifyKind(prescriptionService.PrescriptionSpecific.WrittenDate, DateTimeKind.Utc);
            }
            // A missing status becomes the default value of the status type.
            taskItem.PrescriptionStatus = (prescriptionService?.PrescriptionSpecific?.Status).GetValueOrDefault();
            taskItem.IsPrescriptionCompound = prescriptionService.IsCompound();
        }

        /// <summary>
        /// Only FaxInboxTransfer and FaxInboxNew tasks get a payload, and other types keep their
        /// Payload. The transfer path passes no establishment, transferAllRx set to false and no
        /// item list.
        /// </summary>
        public static void FillPayload(this TaskItemDataContract taskItem, bool onFile, bool fillNow)
        {
            if (taskItem == null)
            {
                return;
            }

            if (taskItem.Type == TaskItemType.FaxInboxTransfer)
            {
                taskItem.FillPayloadTransferRx(onFile, fillNow, null, false, null);
            }
            else if (taskItem.Type == TaskItemType.FaxInboxNew)
            {
                taskItem.FillPayloadNewRx(onFile, fillNow);
            }
        }

        public static void FillPayloadTransferRx(this TaskItemDataContract taskItem, bool onFile, bool fillNow, EstablishmentDataContract establishment, bool transferAllRx, List<TaskItemPayloadTransferRxItemRequestDataContract> transferRxItems)
        {
            // A null task, or a task of any other type, is left untouched, so its existing Payload
            // stays.
            if (taskItem == null || taskItem.Type != TaskItemType.FaxInboxTransfer)
            {
                return;
            }

            TaskItemPayloadTransferRxRequestDataContract payloadTransfer = new TaskItemPayloadTransferRxRequestDataContract
            {
                TransferFromRxActionOnFile = onFile,
                TransferFromRxActionFillNow = fillNow,
                TransferAllRx = transferAllRx,
                TransferRxItemList = transferRxItems
            };

            // Without an establishment, the name, phone, fax and id fields of the payload stay
            // unset.
            if (establishment != null)
            {
                payloadTransfer.EstablishmentName = establishment.Name;
                payloadTransfer.EstablishmentPhoneNumber = Infrastructure.DataContract.Formatter.PhoneNumberFormatter.GetFormattedPhoneNumber(establishment.PhoneNumber, true);
                payloadTransfer.EstablishmentFaxNumber = Infrastructure.DataContract.Formatter.PhoneNumberFormatter.GetFormattedPhoneNumber(establishment.FaxNumber, true);
                payloadTransfer.EstablishmentUniqueId = establishment.UniqueId.ToString();
            }

            // Any earlier Payload is replaced by the serialized transfer request.
            taskItem.Payload = payloadTransfer.Serialize();
        }

        public static void FillPayloadNewRx(this TaskItemDataContract taskItem, bool onFile, bool fillNow)
        {
            if (taskItem == null || taskItem.Type != TaskItemType.FaxInboxNew)
            {
                return;
            }

            // Payload is overwritten with a new-prescription request that holds only the two
            // action flags.
            taskItem.Payload = new TaskItemPayloadNewRxRequestDataContract()
            {
                NewRxActionOnFile = onFile,
                NewRxActionFillNow = fillNow
            }.Serialize();
        }

        public static NoteDataContract ExtractNote(this TaskItemDataContract taskItem)
        {
            // A blank comment gives no note, which is why ExtractNotes drops such tasks.
            if (taskItem == null || String.IsNullOrWhiteSpace(taskItem.Comment))
            {
                return null;
            }

            var details = new List<NoteDetailDataContract>();

            if (!String.IsNullOrWhiteSpace(taskItem.Comment))
            {
                // The note's only detail is a read-only copy of the comment, stamped with the
                // current UTC time.
                details.Add(new NoteDetailDataContract
                {
                    CreationDate = DateTime.UtcNow,
                    ModificationDate = DateTime.UtcNow,
                    Status = TypeState.Active,
                    Type = NoteType.ReadOnly,
                    Text = taskItem.Comment,
                    Importance = Importance.Normal
                });
            }

            // The subject defaults to SubjectDefault. DraftPrescription maps to SubjectFromOrder,
            // and IntegratedSystem and DeliveryService map to SubjectFromPatient. Any other
            // source, or no source at all, keeps the default.
            string subjectSuffix = Ressource.Patient.TaskItemDataContract.SubjectDefault;
            if (taskItem.WorkOrderSource.HasValue)
            {
                switch (taskItem.WorkOrderSource.Value)
                {
                    case WorkOrderSource.DraftPrescription:
                        subjectSuffix = Ressource.Patient.TaskItemDataContract.SubjectFromOrder;
                        break;
                    case WorkOrderSource.IntegratedSystem:
                    case WorkOrderSource.DeliveryService:
                        subjectSuffix = Ressource.Patient.TaskItemDataContract.SubjectFromPatient;
                        break;
                }
            }

            // CreationDate comes from a separate UtcNow call, so it can differ slightly from the
            // detail's timestamps.
            return new NoteDataContract
            {
                CreationDate = DateTime.UtcNow,
                Subject = new SubjectDataContract { Name = subjectSuffix },
                Status = TypeState.Active,
                NoteDetails = details.ToArray()
            };
        }
    }
}
