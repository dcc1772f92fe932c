/*
 * Holds a serializable summary of a patient's prescriptions, split into filled, device and
 * unfilled lists, plus extension methods that look up, remove and edit records inside DIS profile
 * data. The list helpers act on the first entry whose DisNumber or UniqueId matches, and a null
 * list gives null or false instead of throwing. Prescription lookups search the three summary
 * lists of a profile in a fixed order and return the first hit. GetNote and SetNote pick the
 * record list for a module type and locate the parent record with _compareRecord, which prefers
 * UniqueId over DisNumber. They then read or replace that record's Note.
 */
namespace Pharmacy.DataContract.DIS
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;

    using Infrastructure.DataContract;
    using Infrastructure.DataContract.CDM;
    using Infrastructure.DataContract.DIS;
    using Infrastructure.DataContract.Interface;
    using Pharmacy.DataContract.Note;
    using Pharmacy.DataContract.Patient;

    /// <summary>
    /// IsSynchronized and AsyncCallsComplete are nullable, so a receiver must handle null as well
    /// as true and false.
    /// </summary>
    [DataContract]
    public class DisProfileRxSummaryDataContract : DataContractBase
    {
        [DataMember]
        public bool? IsSynchronized { get; set; }

        [DataMember]
        public List<DisPrescriptionServiceSummaryDataContract> RxSummary { get; set; }

        [DataMember]
        public List<DisPrescriptionServiceSummaryDataContract> DeviceSummary { get; set; }

        [DataMember]
        public List<DisPrescriptionServiceSummaryDataContract> RxSummaryUnfilled { get; set; }

        [DataMember]
        public bool? AsyncCallsComplete { get; set; }
    }

    public static class DisProfileExtensions
    {
        /// <summary>
        /// Returns the first item whose DisNumber equals disNumber (ordinal string equality), or
        /// null when the list is null or nothing matches. A null disNumber matches only items whose
        /// DisNumber is also null.
        /// </summary>
        public static T Find<T>(this List<T> list, string disNumber) where T : class, IDisDataContract
        {
            return list?.Find(i => i.DisNumber == disNumber);
        }

        /// <summary>
        /// Removes only the first item with a matching DisNumber and leaves later duplicates in
        /// place. Returns true when an item was removed, and false for a null list or no match.
        /// </summary>
        public static bool Remove<T>(this List<T> list, string disNumber) where T : class, IDisDataContract
        {
            if (list == null)
            {
                return false;
            }

            var index = list.FindIndex(i => i.DisNumber == disNumber);

            if (index >= 0)
            {
                list.RemoveAt(index);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Works like the DisNumber overload but matches on UniqueId; the DataContractBase
        /// constraint is what makes UniqueId available here.
        /// </summary>
        public static bool Remove<T>(this List<T> list, System.Guid uniqueId) where T : DataContractBase, IDisDataContract
        {
            if (list == null)
            {
                return false;
            }

            var index = list.FindIndex(i => i.UniqueId == uniqueId);

            if (index >= 0)
            {
                list.RemoveAt(index);
                return true;
            }

            return false;
        }

        /// <summary>
        /// A null or empty number short-circuits to null, so this lookup never returns a summary
        /// whose RxDisNumber is empty.
        /// </summary>
        public static DisPrescriptionServiceSummaryDataContract FindPrescriptionSummaryByRxDisNumber(this DisProfileDataContract profile, string rxDisNumber)
        {
            return string.IsNullOrEmpty(rxDisNumber)
                       ? null
                       : profile.FindPrescriptionSummary(p => p.RxDisNumber == rxDisNumber);
        }

        /// <summary>
        /// Works like the Rx lookup but matches on TxDisNumber instead.
        /// </summary>
        public static DisPrescriptionServiceSummaryDataContract FindPrescriptionSummaryByTxDisNumber(this DisProfileDataContract profile, string txDisNumber)
        {
            return string.IsNullOrEmpty(txDisNumber)
                       ? null
                       : profile.FindPrescriptionSummary(p => p.TxDisNumber == txDisNumber);
        }

        /// <summary>
        /// Searches RxSummary, then DeviceSummary, then RxSummaryUnfilled, skipping any null list,
        /// and returns the first match. If a number appears in more than one list, the earlier list
        /// wins: a match in both DeviceSummary and RxSummaryUnfilled returns the DeviceSummary
        /// entry.
        /// </summary>
        private static DisPrescriptionServiceSummaryDataContract FindPrescriptionSummary(this DisProfileDataContract profile, System.Predicate<DisPrescriptionServiceSummaryDataContract> match)
        {
            if (profile.RxSummary != null)
            {
                var prescription = profile.RxSummary.Find(match);

                if (prescription != null)
                {
                    return prescription;
                }
            }

            if (profile.DeviceSummary != null)
            {
                var prescription = profile.DeviceSummary.Find(match);

                if (prescription != null)
                {
                    return prescription;
                }
            }

            if (profile.RxSummaryUnfilled != null)
            {
                var prescription = profile.RxSummaryUnfilled.Find(match);

                if (prescription != null)
                {
                    return prescription;
                }
            }

            return null;
        }

        /// <summary>
        /// Decides whether a record is the one being sought; dis and dc are the same record seen
        /// through two types. When sourceId has a non-empty value and the record already has a
        /// non-empty UniqueId, only UniqueId is compared and DisNumber is ignored. Otherwise
        /// DisNumber equality decides. For example, a record whose UniqueId equals sourceId matches
        /// even if its DisNumber differs, while a record whose UniqueId is empty falls back to a
        /// DisNumber comparison.
        /// </summary>
        internal static bool _compareRecord(IDisDataContract dis, DataContractBase dc, string disNumber, System.Guid? sourceId)
        {
            if (sourceId.HasValue && sourceId.Value != System.Guid.Empty && dc.UniqueId != System.Guid.Empty)
            {
                return dc.UniqueId == sourceId;
            }

            return dis.DisNumber == disNumber;
        }

        /// <summary>
        /// Returns the Note of the first record in the module's list that _compareRecord accepts. A
        /// null list, no match, a matched record with no note, or a module type not handled below
        /// all return null. The result alone cannot tell these cases apart.
        /// </summary>
        public static NoteDataContract GetNote(this DisProfileDataContract profile, ModuleType parentNoteType, string parentDisNumber, System.Guid? sourceUniqueId)
        {
            switch (parentNoteType)
            {
                case ModuleType.ClinicalProblems:
                    {
                        if (profile.ClinicalProblems == null)
                        {
                            return null;
                        }

                        var cp = profile.ClinicalProblems.Where(r => _compareRecord((IDisDataContract)r, r, parentDisNumber, sourceUniqueId)).Select(item => item.Note).FirstOrDefault();
                        return cp;
                    }
                case ModuleType.MedicalConditions:
                    {
                        if (profile.MedicalConditions == null)
                        {
                            return null;
                        }

                        var mc = profile.MedicalConditions.Where(r => _compareRecord((IDisDataContract)r, r, parentDisNumber, sourceUniqueId)).Select(item => item.Note).FirstOrDefault();
                        return mc;
                    }
                case ModuleType.Observation:
                    {
                        if (profile.Observations == null)
                        {
                            return null;
                        }

                        var observation = profile.Observations.Where(r => _compareRecord((IDisDataContract)r, r, parentDisNumber, sourceUniqueId)).Select(item => item.Note).FirstOrDefault();
                        return observation;
                    }
                case ModuleType.PatientProfessionalService:
                    {
                        if (profile.ProfessionalServices == null)
                        {
                            return null;
                        }

                        var professionalService =
                            profile.ProfessionalServices.Where(r => _compareRecord((IDisDataContract)r, r, parentDisNumber, sourceUniqueId)).Select(item => item.Note).FirstOrDefault();
                        return professionalService;
                    }
                case ModuleType.Vaccination:
                    {
                        if (profile.Vaccinations == null)
                        {
                            return null;
                        }

                        var vaccination = profile.Vaccinations.Where(r => _compareRecord((IDisDataContract)r, r, parentDisNumber, sourceUniqueId)).Select(item => item.Note).FirstOrDefault();
                        return vaccination;
                    }
            }

            return null;
        }

        /// <summary>
        /// Mirrors GetNote by assigning noteDataContract to the first matching record, which
        /// replaces any existing note; passing null clears it. When the list is null, nothing
        /// matches or the module type is not handled, the call silently does nothing.
        /// </summary>
        public static void SetNote(this DisProfileDataContract profile, ModuleType parentNoteType, string parentDisNumber, System.Guid? sourceUniqueId, NoteDataContract noteDataContract)
        {
            switch (parentNoteType)
            {
                case ModuleType.ClinicalProblems:
                    {
                        // The identity Select keeps the record itself rather than its note, so
                        // that the note property can be reassigned on it.
                        var cp = profile.ClinicalProblems != null ? profile.ClinicalProblems.Where(r => _compareRecord((IDisDataContract)r, r, parentDisNumber, sourceUniqueId)).Select(item => item).FirstOrDefault() : null;
                        if (cp != null)
                        {
                            cp.Note = noteDataContract;
                        }

                        break;
                    }
                case ModuleType.MedicalConditions:
                    {
                        var mc = profile.MedicalConditions != null ? profile.MedicalConditions.Where(r => _compareRecord((IDisDataContract)r, r, parentDisNumber, sourceUniqueId)).Select(item => item).FirstOrDefault() : null;
                        if (mc != null)
                        {
                            mc.Note = noteDataContract;
                        }

                        break;
                    }
                case ModuleType.Observation:
                    {
                        var observation = profile.Observations != null ? profile.Observations.Where(r => _compareRecord((IDisDataContract)r, r, parentDisNumber, sourceUniqueId)).Select(item => item).FirstOrDefault() : null;
                        if (observation != null)
                        {
                            observation.Note = noteDataContract;
                        }

                        break;
                    }
                case ModuleType.PatientProfessionalService:
                    {
                        var professionalService = profile.ProfessionalServices != null ? profile.ProfessionalServices.Where(r => _compareRecord((IDisDataContract)r, r, parentDisNumber, sourceUniqueId)).Select(item => item).FirstOrDefault() : null;
                        if (professionalService != null)
                        {
                            professionalService.Note = noteDataContract;
                        }

                        break;
                    }
                case ModuleType.Vaccination:
                    {
                        var vaccination = profile.Vaccinations != null ? profile.Vaccinations.Where(r => _compareRecord((IDisDataContract)r, r, parentDisNumber, sourceUniqueId)).Select(item => item).FirstOrDefault() : null;
                        if (vaccination != null)
                        {
                            vaccination.Note = noteDataContract;
                        }

                        break;
                    }
            }
        }
    }
}
