/*
 * Extension methods that answer dashboard questions about a patient's task item collection and
 * convert it to other shapes. Several queries keep only tasks that pass IsActiveDashboardItem from
 * the single-task extensions, then deserialize each task's Payload to learn what kind of change it
 * holds. A null collection never throws here: queries return an empty list, false or null, and
 * ToTaskItemCollection returns null.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Patient.Enum;
using Pharmacy.DataContract.TaskItem;
using Ixbenia.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using TaskItemType = Pharmacy.DataContract.TaskItem.TaskItemType;

namespace Pharmacy.DataContract.Patient
{
    public static class TaskItemCollectionDataContractExtensions
    {
        public static List<AdtChangeType> GetPendingAdtTypes(this TaskItemCollectionDataContract taskItemCollection)
        {
            var results = new List<AdtChangeType>();

            if (taskItemCollection != null)
            {
                // This is a deferred query, so each Any below runs the filter again and
                // deserializes the payloads again. Blank payloads are skipped, so Deserialize only
                // receives text.
                var payloads = taskItemCollection.Where(ti => ti.Type == TaskItemType.PatientDataDifferences
                                                        && ti.IsActiveDashboardItem()
                                                        && !String.IsNullOrWhiteSpace(ti.Payload))
                                                .Select(ti => ti.Payload.Deserialize());

                // Each change type is added at most once, in the fixed order Phone, Address,
                // CoveragePlan, MedicalCondition, Allergy. For example, two active phone tasks and
                // one allergy task give [Phone, Allergy].
                if (payloads.Any(p => p.IsPhoneTask()))
                {
                    results.Add(AdtChangeType.Phone);
                }
                if (payloads.Any(p => p.IsAddressTask()))
                {
                    results.Add(AdtChangeType.Address);
                }
                if (payloads.Any(p => p.IsCoveragePlanTask()))
                {
                    results.Add(AdtChangeType.CoveragePlan);
                }
                if (payloads.Any(p => p.IsMedicalConditionTask()))
                {
                    results.Add(AdtChangeType.MedicalCondition);
                }
                if (payloads.Any(p => p.IsAllergyTask()))
                {
                    results.Add(AdtChangeType.Allergy);
                }
            }

            return results;
        }

        /// <summary>
        /// Returns true only when an active renewal task on the dashboard refers to the given
        /// prescription. A null collection gives false.
        /// </summary>
        public static bool HasPendingRenewal(this TaskItemCollectionDataContract taskItemCollection, Guid prescriptionIdentifier)
        {

            return taskItemCollection != null && taskItemCollection.Any(ti => ti.Type == TaskItemType.PrescriptionRenewal
                                                                          && ti.IsActiveDashboardItem()
                                                                          && ti.PrescriptionIdentifier == prescriptionIdentifier);
        }

        /// <summary>
        /// Both profile-consent tasks and data-difference tasks are checked, and the deserialized
        /// payload decides whether a task is an identity verification.
        /// </summary>
        public static bool HasPendingIdentityVerification(this TaskItemCollectionDataContract taskItemCollection)
        {
            if (taskItemCollection != null)
            {
                return taskItemCollection.Any(ti => (ti.Type == TaskItemType.PharmacyLinkPatientProfileConsent
                                                    || ti.Type == TaskItemType.PatientDataDifferences)
                                                    && ti.IsActiveDashboardItem()
                                                    && ti.Payload.Deserialize().IsIdentityVerificationTask());
            }

            return false;
        }

        /// <summary>
        /// Copies the collection into a list first. A null collection is passed on as null and
        /// handled by the null check in the list overload.
        /// </summary>
        public static PatientDataContract GetPatientFromTasks(this TaskItemCollectionDataContract taskItemCollection, Infrastructure.DataContract.Enum.EnumCanadaProvince enumCanadaProvince)
        {
            return GetPatientFromTasks(taskItemCollection?.ToList(), enumCanadaProvince);
        }
        /// <summary>
        /// Tasks are tried in list order, and the first one whose payload converts to a patient
        /// wins; later tasks are not looked at. The result is null when no task converts.
        /// </summary>
        public static PatientDataContract GetPatientFromTasks(this List<TaskItemDataContract> taskItemCollection, Infrastructure.DataContract.Enum.EnumCanadaProvince enumCanadaProvince)
        {
            if (taskItemCollection == null)
            {
                return null;
            }

            foreach (TaskItemDataContract taskItemDataContract in taskItemCollection)
            {
                PatientDataContract patient = taskItemDataContract.ConvertPayloadToPatientDataContract(enumCanadaProvince);
                if (patient != null)
                {
                    return patient;
                }
            }
            return null;
        }

        /// <summary>
        /// Tasks without a comment give null notes, which are dropped. The result can therefore be
        /// shorter than the collection, and it is an empty list rather than null for a null input.
        /// </summary>
        public static List<NoteDataContract> ExtractNotes(this TaskItemCollectionDataContract taskItems)
        {
            if (taskItems == null)
            {
                return new List<NoteDataContract>();
            }

            return taskItems.Select(i => i.ExtractNote()).Where(i => i != null).ToList();
        }

        /// <summary>
        /// A new collection is returned even for an empty sequence; only a null input gives null.
        /// The sequence is enumerated twice, once by Any and once by AddRange.
        /// </summary>
        public static TaskItemCollectionDataContract ToTaskItemCollection(this IEnumerable<TaskItemDataContract> taskItems)
        {
            if (taskItems == null)
            {
                return null;
            }

            var taskItemCollection = new TaskItemCollectionDataContract();

            if (taskItems.Any())
            {
                taskItemCollection.AddRange(taskItems);
            }

            return taskItemCollection;
        }

    }
}
