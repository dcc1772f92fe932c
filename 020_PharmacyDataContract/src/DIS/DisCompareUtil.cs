/*
 * Compares a patient's local pharmacy data with the profile returned by the DIS and reports the
 * differences. Small Diff overloads compare single fields: two missing values count as equal, one
 * missing value counts as different, and otherwise a type-specific equality is used. The Compare
 * methods gather the local and DIS items into lists, skipping null collections, and pass the DIS
 * list first and the local list second to DisDataContractCompare.Compare with a comparer for each
 * item type. They then prune or extend the resulting CompareDifference list by rules specific to
 * that type. The static _excludeInformant flag is state shared with every caller:
 * CompareClinicalProblems sets it, and DiffInformant reads it on any later call.
 */
using Infrastructure.Common.Compare;
using Infrastructure.Common.Compare.Interface;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Address;
using Infrastructure.DataContract.CDM.Enum;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.DIS.Compare;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Pharmacy.DataContract.DIS
{
    public static class DisCompareUtil
    {
        /// <summary>
        /// Written only by CompareClinicalProblems and read by DiffInformant. When true, informants
        /// are compared only on presence and ReportedDate. Because it is static, it keeps the last
        /// value set and applies to every caller.
        /// </summary>
        private static bool _excludeInformant;

        /// <summary>
        /// Validate if the two date are different at date level
        /// </summary>
        /// <param name="one"></param>
        /// <param name="two"></param>
        /// <returns></returns>
        public static bool Diff(DateTime? one, DateTime? two)
        {
            // Only the calendar date is compared, so values on the same day at 08:00 and 17:30
            // count as equal.
            if (!one.HasValue && !two.HasValue)
            {
                return false;
            }
            if (one.HasValue && !two.HasValue)
            {
                return true;
            }
            // Reached only when one is null and two has a value.
            if (!one.HasValue)
            {
                return true;
            }
            return !one.Value.Date.Equals(two.Value.Date);
        }

        /// <summary>
        /// validate if the objects values are different
        /// by default it uses "Equals"
        /// </summary>
        /// <param name="one"></param>
        /// <param name="two"></param>
        /// <returns></returns>
        public static bool Diff(object one, object two)
        {
            // Uses the Equals of one's runtime type, so boxed enums and value types compare by
            // value and other types compare as their Equals defines.
            if (one == null && two == null)
            {
                return false;
            }
            if (one != null && two == null)
            {
                return true;
            }
            if (one == null)
            {
                return true;
            }
            return !one.Equals(two);
        }

        /// <summary>
        /// Validate if the two strings are different 
        /// by default it ignore case
        /// </summary>
        /// <param name="one"></param>
        /// <param name="two"></param>
        /// <returns></returns>
        public static bool Diff(string one, string two)
        {
            // Null and empty count as equal only when both sides are blank. "" against "a" passes
            // the null checks and reaches the comparison. The ordinal ignore-case comparison
            // treats "abc" and "ABC" as equal but does not trim spaces.
            if (string.IsNullOrEmpty(one) && string.IsNullOrEmpty(two))
            {
                return false;
            }
            if (one != null && two == null)
            {
                return true;
            }
            if (one == null)
            {
                return true;
            }
            return string.Compare(one, two, StringComparison.OrdinalIgnoreCase) != 0;
        }

        /// <summary>
        /// Validate if the Guid of to objects are different
        /// this is used for Data Contracts
        /// </summary>
        /// <param name="one"></param>
        /// <param name="two"></param>
        /// <returns></returns>
        public static bool Diff(DataContractBase one, DataContractBase two)
        {
            // Only UniqueId is compared; no other field is looked at. A null maps to Guid.Empty,
            // so a null and an object whose UniqueId is Guid.Empty count as equal.
            Guid guidOne = one == null ? Guid.Empty : one.UniqueId;
            Guid guidTwo = two == null ? Guid.Empty : two.UniqueId;
            return guidOne.CompareTo(guidTwo) != 0;
        }

        /// <summary>
        /// Reports whether two informants differ. A null pair counts as equal and a single null
        /// counts as different in both modes.
        /// </summary>
        public static bool DiffInformant(InformantDataContract one, InformantDataContract two)
        {
            // In this mode names, identifier, relation and types are ignored, and only
            // ReportedDate is compared at date level.
            if (_excludeInformant)
            {
               if ((one == null && two == null))
                    return false;
                if (one == null || two == null)
                    return true;
                return Diff(one.ReportedDate, two.ReportedDate);
            }

           if ((one == null && two == null))
                return false;
            if (one != null && two == null)
                return true;
            if (one == null)
                return true;
            // Type uses !=, strings ignore case, and ReportedDate ignores time. ProfessionalType
            // is cast to object so that the Equals-based overload is chosen.
            return one.Type != two.Type
                   || Diff(one.FirstName, two.FirstName)
                   || Diff(one.LastName, two.LastName)
                   || Diff(one.Identifier, two.Identifier)
                   || Diff(one.Relation, two.Relation)
                   || Diff(one.ReportedDate, two.ReportedDate)
                   || Diff((object)one.ProfessionalType, (object)two.ProfessionalType);
        }

        /// <summary>
        /// Compares street number and name as one normalised token sequence. Other address fields
        /// are not looked at.
        /// </summary>
        public static bool DiffStreet(AddressDataContract patientAddress, AddressDataContract disPatientAddress)
        {
            if (patientAddress == null && disPatientAddress == null)
                return false;
            // && binds tighter than ||, so the test is (patient set and DIS missing) or patient
            // missing. After the previous check, this means exactly one side is null. A missing
            // side still counts as equal when the present side has no street name.
            if (patientAddress != null && disPatientAddress == null || patientAddress == null)
            {
                if (patientAddress != null && string.IsNullOrEmpty(patientAddress.StreetName))
                {
                    return false;
                }
                if (disPatientAddress != null && string.IsNullOrEmpty(disPatientAddress.StreetName))
                {
                    return false;
                }

                return true;
            }

            // A missing, zero or negative number becomes empty, so "0 Main St" and "Main St"
            // compare equal.
            var streetNumber = (disPatientAddress.StreetNumber.HasValue && disPatientAddress.StreetNumber.Value > 0) ? disPatientAddress.StreetNumber.Value.ToString(CultureInfo.InvariantCulture) : string.Empty;

            var streetName = disPatientAddress.StreetName ?? string.Empty;

            string localStreetNumber = (patientAddress.StreetNumber.HasValue && patientAddress.StreetNumber.Value > 0) ? patientAddress.StreetNumber.Value.ToString(CultureInfo.InvariantCulture) : string.Empty;

            var localStreetName = patientAddress.StreetName ?? string.Empty;

            // Joining number and name before splitting lets the number sit in either field. Local
            // number 12 with name "Main" and DIS name "12 Main" with no number both give the
            // tokens [12, Main].
            var localAddress = localStreetNumber + " " + localStreetName;

            var delimiter = new[] { ' ' };
            // RemoveEmptyEntries collapses repeated and leading spaces, so "12  Main St" and "12
            // main st" both give three tokens.
            var localAddressSplit = localAddress.Split(delimiter, StringSplitOptions.RemoveEmptyEntries);

            var disAddress = streetNumber + " " + streetName;
            var disAddressSplit = disAddress.Split(delimiter, StringSplitOptions.RemoveEmptyEntries);

            // Equal lengths also keep the index i in the next lambda within disAddressSplit.
            if (localAddressSplit.Length != disAddressSplit.Length)
                return true;

            // Tokens are compared by position with ordinal ignore case. The first mismatch makes
            // the street different.
            return
                localAddressSplit.Where((t, i) => string.Compare(t, disAddressSplit[i], StringComparison.OrdinalIgnoreCase) != 0)
                    .Any();
        }

        /// <summary>
        /// Guid.Empty is treated as unset. The result is the same as localCountry != disCountry.
        /// </summary>
        public static bool DiffCountry(Guid localCountry, Guid disCountry)
        {
            if (localCountry == Guid.Empty && disCountry == Guid.Empty)
                return false;
            if (localCountry == Guid.Empty || disCountry == Guid.Empty)
                return true;
            return localCountry.CompareTo(disCountry) != 0;
        }

        /// <summary>
        /// Compares only the consideration ids listed in SpecialConsiderationsToSendDis, as sets
        /// taken in both directions. Duplicates and all other ids are ignored. The null checks come
        /// before filtering, so an empty array against null reports a difference even when neither
        /// holds a listed id.
        /// </summary>
        public static bool DiffConsiderations(ThirdPartySpecialConsiderationDataContract[] oldSpecialConsiderations, ThirdPartySpecialConsiderationDataContract[] newSpecialConsideration)
        {
            if (oldSpecialConsiderations == null
                 && newSpecialConsideration == null)
            {
                return false;
            }

            if (oldSpecialConsiderations != null
                && newSpecialConsideration == null)
            {
                return true;
            }

            if (oldSpecialConsiderations == null)
            {
                return true;
            }

            foreach (ThirdPartySpecialConsiderationDataContract localSpecialConsideration in oldSpecialConsiderations)
            {
                // The id list is rebuilt on each call, once per element.
                if (!SpecialConsiderationsToSendDis().Contains(localSpecialConsideration.SpecialConsiderationId.UniqueId))
                    continue;

                // A listed id present on the old side but absent from the new side is enough to
                // report a change.
                if (!newSpecialConsideration.Where(x => x.SpecialConsiderationId.UniqueId == localSpecialConsideration.SpecialConsiderationId.UniqueId).Any())
                    return true;
            }

            // The reverse pass catches listed ids that were added on the new side.
            foreach (ThirdPartySpecialConsiderationDataContract remoteSpecialConsideration in newSpecialConsideration)
            {
                if (!SpecialConsiderationsToSendDis().Contains(remoteSpecialConsideration.SpecialConsiderationId.UniqueId))
                    continue;

                if (!oldSpecialConsiderations.Where(x => x.SpecialConsiderationId.UniqueId == remoteSpecialConsideration.SpecialConsiderationId.UniqueId).Any())
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the fixed list of consideration ids that DiffConsiderations takes into account.
        /// It currently holds one id.
        /// </summary>
        private static Guid[] SpecialConsiderationsToSendDis()
        {
            return new[]{
            new Guid("ED8CF8D4-8DBE-4E72-A732-73FFF07BBA16"),
            };
        }

        /// <summary>
        /// Returns an empty list for a null patient. Items are cast with as, so an element of
        /// another type enters the list as null.
        /// </summary>
        public static List<CompareDifference<ObservationDataContract>> CompareObservations(PatientDataContract patient, DisProfileDataContract disPatientProfile, bool includeIdentical)
        {
            if (patient == null)
            {
                return new List<CompareDifference<ObservationDataContract>>();
            }

            var localObservations = new List<ObservationDataContract>();
            if (patient.ClinicalInformation != null && patient.ClinicalInformation.ObservationCollection != null)
            {
                localObservations.AddRange(patient.ClinicalInformation.ObservationCollection.Select(c => c as ObservationDataContract));
            }

            var disObservations = new List<ObservationDataContract>();
            if (disPatientProfile != null && disPatientProfile.Observations != null)
            {
                disObservations.AddRange(disPatientProfile.Observations.Select(c => c as ObservationDataContract));
            }

            // The DIS list goes first and the local list second. DisObservationComparer decides
            // how items are matched.
            var diff = DisDataContractCompare.Compare(disObservations, localObservations, new DisObservationComparer(), includeIdentical);
            // Unless identical items are requested, Delete differences whose DataBefore has no
            // DisUndoMessageId are dropped.
            if (!includeIdentical)
            {
                // ToArray takes a snapshot, so removing from diff does not break the enumeration.
                foreach (
                    var compareDifference in
                        diff.Where(c => c.Type == DifferenceType.Delete && c.DataBefore != null && string.IsNullOrEmpty(c.DataBefore.DisUndoMessageId)).
                            ToArray())
                {
                    diff.Remove(compareDifference);
                }
            }
            return diff;
        }

        /// <summary>
        /// Unlike CompareObservations, patient must not be null here. The result from Compare is
        /// returned without pruning.
        /// </summary>
        public static List<CompareDifference<MedicalConditionDataContract>> CompareMedicalConditions(PatientDataContract patient, DisProfileDataContract disPatientProfile, bool includeIdentical)
        {
            var localMedicalConditions = new List<MedicalConditionDataContract>();
            if (patient.ClinicalInformation != null && patient.ClinicalInformation.MedicalConditionCollection != null)
            {
                localMedicalConditions.AddRange(patient.ClinicalInformation.MedicalConditionCollection);
            }
            var disMedicalConditions = new List<MedicalConditionDataContract>();
            if (disPatientProfile != null && disPatientProfile.MedicalConditions != null)
            {
                disMedicalConditions.AddRange(disPatientProfile.MedicalConditions.Select(c => c as MedicalConditionDataContract));
            }

            return DisDataContractCompare.Compare(disMedicalConditions, localMedicalConditions, new DisMedicalConditionComparer(), includeIdentical);
        }

        public static List<CompareDifference<VaccinationDataContract>> CompareVaccinations(PatientDataContract patient, DisProfileDataContract disPatientProfile, bool includeIdentical)
        {
            var localVaccinations = new List<VaccinationDataContract>();
            if (patient.Vaccinations != null)
            {
                // Vaccinations with any Deleted value are kept out of the local side, so they
                // never produce a difference.
                localVaccinations.AddRange(patient.Vaccinations.Where(v => !v.Deleted.HasValue)); // filter out deleted vaccinations
            }
            var disVaccinations = new List<VaccinationDataContract>();
            if (disPatientProfile != null && disPatientProfile.Vaccinations != null)
            {
                disVaccinations.AddRange(disPatientProfile.Vaccinations.Select(c => c as VaccinationDataContract));
            }

            return DisDataContractCompare.Compare(disVaccinations, localVaccinations, new DisVaccinationComparer(), includeIdentical);
        }

        public static List<CompareDifference<ClinicalProblemsDataContract>> CompareClinicalProblems(List<ClinicalProblemsDataContract> localClinicalProblems, List<ClinicalProblemsDataContract> disClinicalProblems, bool includeIdentical, bool excludeInformant= false)
        {
            // Set before comparing and left set after return. A call without the last argument
            // resets it to false.
            _excludeInformant = excludeInformant;
            var diff = DisDataContractCompare.Compare(disClinicalProblems, localClinicalProblems, new DisClinicalProblemsComparer(), includeIdentical);

            // exclude the Prod to Avoid and raised by user
            ManageProductToAvoid(diff);

            // exclude Refute No Known
            ManageRefutedNoKnown(diff);

            return diff;
        }

        /// <summary>
        /// Pairs local and DIS prescriptions by their Rx or Tx DIS number.
        /// </summary>
        /// <param name="localPrescriptionList"></param>
        /// <param name="disPrescriptionList"></param>
        /// <param name="includeIdentical"></param>
        /// <returns></returns>
        public static List<CompareDifference<PrescriptionServiceSummaryDataContract>> ComparePrescriptionStatus(List<PrescriptionServiceSummaryDataContract> localPrescriptionList, List<PrescriptionServiceSummaryDataContract> disPrescriptionList, bool includeIdentical)
        {
            // Pairs items by Rx number or Tx number, and removes each matched item from the
            // caller's disPrescriptionList. Without includeIdentical, only Update entries are
            // returned. With includeIdentical, unmatched local items get None with DataAfter null,
            // and leftover DIS items get None with DataBefore null.
            var list = localPrescriptionList;

            var diffList = new List<CompareDifference<PrescriptionServiceSummaryDataContract>>();

            foreach (var onePrescription in list)
            {
                // We use the Rx and Tx DIS numbers to compare both sets
                var remotePrescription = disPrescriptionList.FirstOrDefault(p => (!string.IsNullOrEmpty(onePrescription.RxDisNumber) && p.RxDisNumber == onePrescription.RxDisNumber) || (!string.IsNullOrEmpty(onePrescription.TxDisNumber) && p.TxDisNumber == onePrescription.TxDisNumber));
                // A blank local number never matches, so a local item with neither number is
                // always unmatched.
                if (remotePrescription != null)
                {
                    // Removing the match keeps one DIS prescription from pairing with two local
                    // ones. It also leaves only unmatched DIS items for the final step.
                    disPrescriptionList.Remove(remotePrescription);
                    // The DIS item's DisPrescriptionRequireSync alone decides Update versus None.
                    // The local fields are not compared.
                    if (remotePrescription.DisPrescriptionRequireSync || includeIdentical)
                    {
                        diffList.Add(new CompareDifference<PrescriptionServiceSummaryDataContract>
                        {
                            DataBefore = onePrescription,
                            DataAfter = remotePrescription,
                            Type = remotePrescription.DisPrescriptionRequireSync ? DifferenceType.Update : DifferenceType.None
                        });
                    }
                }
                else if (includeIdentical)
                {
                    diffList.Add(new CompareDifference<PrescriptionServiceSummaryDataContract>
                    {
                        DataBefore = onePrescription,
                        DataAfter = null,
                        Type = DifferenceType.None
                    });
                }
            }
            if (includeIdentical)
            {
                diffList.AddRange(disPrescriptionList.Select(rx =>
                    new CompareDifference<PrescriptionServiceSummaryDataContract>
                    {
                        Type = DifferenceType.None,
                        DataBefore = null,
                        DataAfter = rx
                    }));
            }
            return diffList;
        }

        /// <summary>
        /// Drops Add differences for product-to-avoid, hypersensitivity and intolerance entries
        /// whose DataAfter has no DisNumber yet.
        /// </summary>
        private static void ManageProductToAvoid(List<CompareDifference<ClinicalProblemsDataContract>> diff)
        {
            foreach (
                var compareDifference in
                    diff.Where(
                        c => c.Type == DifferenceType.Add && c.DataAfter != null
                             && (c.DataAfter.Type == ClinicalProblemsType.ProductToAvoid
                             || c.DataAfter.Type == ClinicalProblemsType.Hypersensitivity
                             || c.DataAfter.Type == ClinicalProblemsType.IntoleranceToProduct)
                        && string.IsNullOrEmpty(c.DataAfter.DisNumber)).ToArray())
            {
                diff.Remove(compareDifference);
            }
        }

        /// <summary>
        /// Drops Add differences for RefutedNoKnown entries that already carry a DisNumber, the
        /// opposite DisNumber test from ManageProductToAvoid.
        /// </summary>
        private static void ManageRefutedNoKnown(List<CompareDifference<ClinicalProblemsDataContract>> diff)
        {
            foreach (
               var compareDifference in
                   diff.Where(
                       c => c.Type == DifferenceType.Add && c.DataAfter != null && c.DataAfter.Type == ClinicalProblemsType.RefutedNoKnown
                       && !string.IsNullOrEmpty(c.DataAfter.DisNumber)).ToArray())
            {
                diff.Remove(compareDifference);
            }
        }

        /// <summary>
        /// Runs the generic compare and then applies three steps in order: drop Delete differences
        /// that have no undo id unless identical items are requested, drop Add differences for
        /// inactive or excluded services, then turn inactive local services that have a DisNumber
        /// into Delete entries.
        /// </summary>
        public static List<CompareDifference<PatientProfessionalServiceDataContract>> CompareProfessionalServices(PatientDataContract patient, DisProfileDataContract disPatientProfile, bool includeIdentical)
        {
            var localProfessionalServices = new List<PatientProfessionalServiceDataContract>();
            var disProfessionalServices = new List<PatientProfessionalServiceDataContract>();
            if (patient.PatientProfessionalServiceCollection != null)
            {
                localProfessionalServices.AddRange(patient.PatientProfessionalServiceCollection.Select(c => c as PatientProfessionalServiceDataContract));
            }

            if (disPatientProfile != null && disPatientProfile.ProfessionalServices != null)
            {
                disProfessionalServices.AddRange(disPatientProfile.ProfessionalServices.Select(c => c as PatientProfessionalServiceDataContract));
            }

            // Like the other callers, this passes the DIS list first and the local list second.
            var diff = DisDataContractCompare.Compare(disProfessionalServices, localProfessionalServices, new DisProfessionalServicesComparer(), includeIdentical);
            if (!includeIdentical)
            {
                foreach (
                    var compareDifference in
                        diff.Where(c => c.Type == DifferenceType.Delete && c.DataBefore != null && string.IsNullOrEmpty(c.DataBefore.DisUndoMessageId)).
                            ToArray())
                {
                    diff.Remove(compareDifference);
                }
            }

            // services that are sent as inactive are not compared
            foreach (
              var compareDifference in
                  diff.Where(
                      c => c.Type == DifferenceType.Add && c.DataAfter != null && string.IsNullOrEmpty(c.DataAfter.DisNumber)
                      && (c.DataAfter.Status == ClinicalInformationItemStatus.Inactive || c.DataAfter.DisExcluded)).ToArray())
            {
                // Only entries without a DisNumber are dropped here. Inactive services that
                // already have a DisNumber are handled in the next step.
                diff.Remove(compareDifference);
            }

            // inactive services are marked for deletion if local change
            Guid[] disUniqueIdToDelete =
                localProfessionalServices.Where(c => c.Status == ClinicalInformationItemStatus.Inactive && !string.IsNullOrEmpty(c.DisNumber)).Select(
                    i => i.UniqueId).ToArray();
            foreach (Guid uniqueId in disUniqueIdToDelete)
            {
                // Removes the first difference whose DataAfter has this id. When there is none,
                // FirstOrDefault gives null and nothing is removed.
                diff.Remove(diff.FirstOrDefault(c => c.DataAfter != null && c.DataAfter.UniqueId == uniqueId));
            }
            // Each such service is then reported as a Delete, with the local service in
            // DataBefore.
            diff.AddRange(localProfessionalServices.Where(c => disUniqueIdToDelete.Contains(c.UniqueId)).Select(c => new CompareDifference<PatientProfessionalServiceDataContract>
            {
                Type = DifferenceType.Delete,
                DataAfter = null,
                DataBefore = c
            }));

            return diff;
        }

        /// <summary>
        /// Sorts by the numeric value of Type, descending. Within a type, Add and Delete entries
        /// are sorted by DisUndoMessageId, descending, using the default culture-aware string
        /// order. Entries without an undo id use an empty string, so they sort last within their
        /// type.
        /// </summary>
        public static List<CompareDifference<NoteDetailDataContract>> OrderForDisExecution(IEnumerable<CompareDifference<NoteDetailDataContract>> list)
        {
            return list.OrderByDescending(diff => diff.Type).ThenByDescending(diff => diff.Type == DifferenceType.Add && diff.DataAfter != null && !string.IsNullOrEmpty(diff.DataAfter.DisUndoMessageId)
                            ? diff.DataAfter.DisUndoMessageId
                            : diff.Type == DifferenceType.Delete && diff.DataBefore != null && !string.IsNullOrEmpty(diff.DataBefore.DisUndoMessageId)
                            ? diff.DataBefore.DisUndoMessageId
                            : string.Empty).ToList();
        }

        /// <summary>
        /// Splits localNotes into loaded notes (not created locally, not inferred) and new notes
        /// (created locally, active, not inferred, not Private). Every new note becomes an Add.
        /// Each DIS note is matched by UniqueId against the loaded notes only.
        /// </summary>
        public static List<CompareDifference<NoteDetailDataContract>> CompareNotes(List<NoteDetailDataContract> localNotes, IEnumerable<NoteDetailDataContract> disNotes, bool includeIdentical, Func<NoteDetailDataContract, bool> isCreatedLocallyFunc)
        {
            // isCreatedLocallyFunc runs twice for each note, once for each filter.
            var localLoadedNotes = localNotes.Where(n => !isCreatedLocallyFunc.Invoke(n) && !n.Inferred).ToList();
            var localAddedNotes = localNotes.Where(n => isCreatedLocallyFunc.Invoke(n) && n.Status == TypeState.Active && !n.Inferred && n.Importance != Common.Importance.Private).ToList();

            var diff = new List<CompareDifference<NoteDetailDataContract>>();
            diff.AddRange(localAddedNotes.Select(n => new CompareDifference<NoteDetailDataContract>
            {
                Type = DifferenceType.Add,
                DataAfter = n,
                DataBefore = null
            }));

            foreach (var disNote in disNotes)
            {
                var localNote = localLoadedNotes.FirstOrDefault(ln => ln.UniqueId == disNote.UniqueId);
                // A matched local note that is now inactive becomes a Delete of the local copy.
                // This check comes first, so it applies whether or not identical items are
                // requested.
                if (localNote != null && localNote.Status == TypeState.Inactive)
                {
                    diff.Add(new CompareDifference<NoteDetailDataContract>
                    {
                        Type = DifferenceType.Delete,
                        DataAfter = null,
                        DataBefore = localNote
                    });
                }
                else if (includeIdentical && localNotes != null && (localNote != null || string.IsNullOrEmpty(disNote.DisUndoMessageId)))
                {
                    // Any other DIS note, unless it is an undo with no local copy, is reported as identical.
                    diff.Add(new CompareDifference<NoteDetailDataContract>
                    {
                        Type = DifferenceType.None,
                        DataAfter = localNote,
                        DataBefore = disNote
                    });
                }
                else if (localNote == null && !string.IsNullOrEmpty(disNote.DisUndoMessageId))
                {
                    diff.Add(new CompareDifference<NoteDetailDataContract>
                    {
                        Type = DifferenceType.Delete,
                        DataAfter = null,
                        DataBefore = disNote
                    });
                }
            }

            return diff;
        }
    }
}
