/*
 * Extension methods that read, query, clean and extend a PatientDataContract and its nested
 * collections of clinical items, personalizations, contact entries, cards, consents and link
 * profiles. Most public queries treat a null patient or a null or empty collection as "nothing
 * there" and return false, null, an empty string or an empty array instead of throwing.
 * Personalization settings are kept as strings and are parsed into Guid, int or bool only when
 * read. Importing a patient runs three steps in a fixed order: reset every UniqueId to Guid.Empty,
 * strip personalizations and groups, then drop cards that match customized paper-claim cards.
 * Inactive insurance cards for two third parties are built from the patient's PHNs, or from a
 * generated client id.
 */
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Address;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.ExternalSystem.Enum;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Converter;
using Pharmacy.DataContract.Generator;
using Pharmacy.DataContract.Group;
using Pharmacy.DataContract.Search;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;

namespace Pharmacy.DataContract.Patient
{
    /// <summary>
    /// The class has no fields; every method works only on the contract passed in, and some methods
    /// change that contract in place.
    /// </summary>
    public static class PatientDataContractExtensions
    {
        /// <summary>
        /// This method return a array of Pharmacy Dispensing Option
        /// </summary>
        /// <param name="patient">Full Patient</param>
        /// <returns>No NONote: If there's not element, the array 
        /// will have length zero</returns>
        public static PharmacyDispensingOptionDataContract[] GetPharmacyDispensingOptions(this PatientDataContract patient)
        {
            // A null patient, a null collection and an empty collection all give the same
            // zero-length result, so callers can enumerate without checking.
            if (patient == null ||
                patient.PharmacyDispensingOptionCollection == null ||
                !patient.PharmacyDispensingOptionCollection.Any())
            {
                // Array.Empty returns one shared zero-length array for each element type, so this
                // allocates nothing.
                return Array.Empty<PharmacyDispensingOptionDataContract>();
            }

            return patient.PharmacyDispensingOptionCollection;
        }

        /// <summary>
        /// This method return a array of Pharmacy Pack Options
        /// </summary>
        /// <param name="patient">Full Patient</param>
        /// <returns>No NONote: If there's not element, the array 
        /// will have length zero</returns>
        public static PharmacyCompliancePackDataContract[] GetPharmacyCompliancePacks(this PatientDataContract patient)
        {
            if (patient == null ||
                patient.PharmacyCompliancePackCollection == null ||
                !patient.PharmacyCompliancePackCollection.Any())
            {
                return Array.Empty<PharmacyCompliancePackDataContract>();
            }

            return patient.PharmacyCompliancePackCollection;
        }

        /// <summary>
        /// This method return a array of ClinicalInformationItemDataContract
        /// </summary>
        /// <param name="patient">Full Patient</param>
        /// <returns>No NONote: If there's not element, the array 
        /// will have length zero</returns>
        public static ClinicalInformationItemDataContract[] GetClinicalInformationItems(this PatientDataContract patient)
        {
            // Builds a new list each call, so the array returned here is never the patient's own
            // collection.
            var items =
                new List<ClinicalInformationItemDataContract>();

            // Dispensing options come first, then compliance packs; both element types must be
            // assignable to ClinicalInformationItemDataContract for AddRange to accept them. A
            // patient with 2 options and 1 pack yields 3 items in that order.
            items.AddRange(GetPharmacyDispensingOptions(patient));
            items.AddRange(GetPharmacyCompliancePacks(patient));

            return items.ToArray();
        }

        /// <summary>
        /// Upserts one personalization value keyed by category and type; the patient itself must be
        /// non-null because it is dereferenced without a check.
        /// </summary>
        public static void AddOrUpdatePersonalizationCollection(this PatientDataContract patient, PatientPersonalizationCategory category, PatientPersonalizationType type, string value)
        {
            // Creates the list on first use so that a patient with no personalizations can still
            // take a new one.
            if (patient.PersonalizationCollection == null)
            {
                patient.PersonalizationCollection = new BindingList<PatientPersonalizationDataContract>();
            }

            // Null entries in the list are skipped. If several entries share the same category and
            // type, only the first is matched and updated.
            var item = patient.PersonalizationCollection.FirstOrDefault(personalizationItem => personalizationItem != null && personalizationItem.Category == category && personalizationItem.Type == type);

            // An existing entry keeps its identity and only its Value changes; otherwise a new
            // entry is appended.
            if (item != null)
            {
                item.Value = value;
            }
            else
            {
                // The new entry links back to the patient through the integer Id, not through
                // UniqueId.
                patient.PersonalizationCollection.Add(new PatientPersonalizationDataContract()
                {
                    PatientId = new DataContractBase() { Id = patient.Id },
                    Category = category,
                    Type = type,
                    Value = value
                });
            }
        }

        /// <summary>
        /// Returns the raw string for the first entry matching both category and type; a missing
        /// patient, list or entry gives string.Empty.
        /// </summary>
        public static string ReadPersonalizationStringValue(this PatientDataContract patient, PatientPersonalizationCategory category, PatientPersonalizationType type)
        {
            if (patient == null ||
                patient.PersonalizationCollection == null ||
                !patient.PersonalizationCollection.Any())
            {
                return string.Empty;
            }

            var item = patient.PersonalizationCollection.FirstOrDefault(personalizationItem => personalizationItem.Category == category && personalizationItem.Type == type);

            // A null value and an empty value both come back as string.Empty, so callers cannot
            // tell "not set" from "set to empty".
            if (item == null || string.IsNullOrEmpty(item.Value))
            {
                return string.Empty;
            }

            return item.Value;
        }

        /// <summary>
        /// Reads the first matching entry and parses its value as a Guid, returning null when there
        /// is no entry, no value or the value does not parse.
        /// </summary>
        public static Guid? ReadPersonalizationGuidValue(this PatientDataContract patient, PatientPersonalizationCategory category, PatientPersonalizationType type)
        {
            if (patient == null ||
                patient.PersonalizationCollection == null ||
                !patient.PersonalizationCollection.Any())
            {
                return null;
            }

            var item = patient.PersonalizationCollection.FirstOrDefault(personalizationItem => personalizationItem.Category == category && personalizationItem.Type == type);

            if (item == null || string.IsNullOrEmpty(item.Value))
            {
                return null;
            }

            // Guid.TryParse accepts the usual Guid text formats, with or without braces and
            // hyphens; a value such as "abc" leaves the result null.
            if (Guid.TryParse(item.Value, out var result))
            {
                return result;
            }

            return null;
        }

        /// <summary>
        /// Same lookup as the other readers, with an int result; null means the value is absent or
        /// not an integer.
        /// </summary>
        public static int? ReadPersonalizationIntValue(this PatientDataContract patient, PatientPersonalizationCategory category, PatientPersonalizationType type)
        {
            if (patient == null ||
                patient.PersonalizationCollection == null ||
                !patient.PersonalizationCollection.Any())
            {
                return null;
            }

            var item = patient.PersonalizationCollection.FirstOrDefault(personalizationItem => personalizationItem.Category == category && personalizationItem.Type == type);

            if (item == null || string.IsNullOrEmpty(item.Value))
            {
                return null;
            }

            // int.TryParse uses the current culture and integer style: "12" gives 12, while "12.5"
            // or a value beyond the Int32 range gives null.
            if (int.TryParse(item.Value, out var result))
            {
                return result;
            }

            return null;
        }

        /// <summary>
        /// Unlike the Guid and int readers, this one cannot express "not set": a missing entry, an
        /// empty value and an unparseable value all read as false.
        /// </summary>
        public static bool ReadPersonalizationBoolValue(this PatientDataContract patient, PatientPersonalizationCategory category, PatientPersonalizationType type)
        {
            if (patient == null ||
                patient.PersonalizationCollection == null ||
                !patient.PersonalizationCollection.Any())
            {
                return false;
            }

            var item = patient.PersonalizationCollection.FirstOrDefault(personalizationItem => personalizationItem.Category == category && personalizationItem.Type == type);

            if (item == null || string.IsNullOrEmpty(item.Value))
            {
                return false;
            }

            // bool.TryParse ignores case and surrounding white space, so "TRUE" gives true, while
            // "1" or "yes" fail to parse and give false.
            if (bool.TryParse(item.Value, out var result))
            {
                return result;
            }

            return false;
        }

        /// <summary>
        /// Indication if the patient has AddressHome assigned with information
        /// </summary>
        /// <param name="patient">MedicationProfile Data Contract</param>
        /// <returns>True, if the patient has an Home Address assigned</returns>
        public static bool HasAddressHome(this PatientDataContract patient)
        {
            // An address object that exists but has no content still counts as absent; the four
            // Has methods for address kinds differ only in the property they test.
            return patient != null &&
                     patient.AddressHome != null &&
                     AddressMinimumInformation(patient.AddressHome);
        }

        /// <summary>
        /// Indication if the patient has AddressDelivery assigned with information
        /// </summary>
        /// <param name="patient">MedicationProfile Data Contract</param>
        /// <returns>True, if the patient has an Delivery Address assigned</returns>
        public static bool HasAddressDelivery(this PatientDataContract patient)
        {
            return patient != null &&
                     patient.AddressDelivery != null &&
                     AddressMinimumInformation(patient.AddressDelivery);
        }

        /// <summary>
        /// Indication if the patient has AddressBilling assigned with information
        /// </summary>
        /// <param name="patient">MedicationProfile Data Contract</param>
        /// <returns>True, if the patient has an Billing Address assigned</returns>
        public static bool HasAddressBilling(this PatientDataContract patient)
        {
            return patient != null &&
                     patient.AddressBilling != null &&
                     AddressMinimumInformation(patient.AddressBilling);
        }

        /// <summary>
        /// Indication if the patient has AddressOther assigned with information
        /// </summary>
        /// <param name="patient">MedicationProfile Data Contract</param>
        /// <returns>True, if the patient has an Other Address assigned</returns>
        public static bool HasAddressOther(this PatientDataContract patient)
        {
            return patient != null &&
                     patient.AddressOther != null &&
                     AddressMinimumInformation(patient.AddressOther);
        }

        /// <summary>
        /// Callers must pass a non-null address; the Has methods check for null before calling.
        /// </summary>
        private static bool AddressMinimumInformation(AddressDataContract address)
        {
            // StreetNumber counts as present whenever it is non-null, while the text fields must
            // be non-empty. An address whose only content is a postal code qualifies; one with a
            // null street number and empty strings elsewhere does not.
            return address.StreetNumber != null ||
                   !string.IsNullOrEmpty(address.StreetName) ||
                   !string.IsNullOrEmpty(address.City) ||
                   !string.IsNullOrEmpty(address.UnitSuiteApt) ||
                   !string.IsNullOrEmpty(address.PostalCode) ||
                   !string.IsNullOrEmpty(address.Comment);
        }

        /// <summary>
        /// True only for a non-null patient whose Type is Animal.
        /// </summary>
        public static bool IsAnimalFile(this PatientDataContract patient)
        {
            return patient != null &&
                   patient.Type == PersonType.Animal;
        }

        /// <summary>
        /// Returns null when IsDisPatientLinked reports no link; otherwise the key comes from the
        /// DisPatient object.
        /// </summary>
        public static string GetPatientKey(this PatientDataContract patientDataContract)
        {
            if (!patientDataContract.IsDisPatientLinked())
            {
                return null;
            }

            return patientDataContract.DisPatient.PatientKey;
        }

        /// <summary>
        /// Order matters: ids are reset first, so the personalization entry that CleanProperties
        /// keeps already has an empty UniqueId, and CleanData then matches cards on Card.UniqueId,
        /// which the reset never touches.
        /// </summary>
        public static void CleanImportedDataContract(this PatientDataContract patientDataContract, CardDataContract[] paperCards)
        {
            CleanUniqueIds(patientDataContract);
            CleanProperties(patientDataContract);
            CleanData(patientDataContract, paperCards);
        }

        /// <summary>
        /// Removes patient cards that point to a customized paper-claim card. It does nothing when
        /// the patient has no cards or when no paper card list is supplied.
        /// </summary>
        private static void CleanData(PatientDataContract patientDataContract, CardDataContract[] paperCards)
        {
            if (patientDataContract == null ||
                patientDataContract.PatientCardCollection == null ||
                !patientDataContract.PatientCardCollection.Any() ||
                paperCards == null)
            {
                return;
            }

            // Example: paper cards A (customized) and B (not customized) give the list [A];
            // patient cards referring to A, B and C are then reduced to B and C.
            var customizedPaperCards = paperCards.Where(c => c.IsCustomizedPaperClaim).Select(c => c.UniqueId).ToList();
            // The collection is replaced only when at least one card would be removed, so an
            // unaffected patient keeps its existing array.
            if (customizedPaperCards.Any() &&
                patientDataContract.PatientCardCollection.Any(c => customizedPaperCards.Contains(c.Card.UniqueId)))
            {
                patientDataContract.PatientCardCollection = patientDataContract.PatientCardCollection.Where(c => !customizedPaperCards.Contains(c.Card.UniqueId)).ToArray();
            }
        }

        /// <summary>
        /// Keeps at most one personalization, the first whose Type is ThermalReceiptCopyNumber,
        /// matched on type alone without regard to category; every other personalization and all
        /// patient groups are discarded.
        /// </summary>
        private static void CleanProperties(PatientDataContract patientDataContract)
        {
            var thermalReceiptCopyNumberPersonalization = patientDataContract.PersonalizationCollection?.FirstOrDefault(p => p.Type == PatientPersonalizationType.ThermalReceiptCopyNumber);
            // When there is no such entry, or the list was null to begin with, the collection
            // becomes null rather than an empty list.
            patientDataContract.PersonalizationCollection = thermalReceiptCopyNumberPersonalization != null ? new BindingList<PatientPersonalizationDataContract>() { thermalReceiptCopyNumberPersonalization } : null;

            // The group UniqueIds reset earlier in CleanUniqueIds are therefore discarded along
            // with the groups during an import.
            patientDataContract.PatientGroups = null;
        }

        /// <summary>
        /// Clean the IDs to send them to the Establishment database.
        /// </summary>
        /// <param name="patientDataContract">Patient DTO to CleanUniqueIds</param>
        public static void CleanUniqueIds(PatientDataContract patientDataContract)
        {
            // Resets only UniqueId values to Guid.Empty across the patient and its nested
            // children; integer Id values and all other data are left as they are. The patient
            // itself must be non-null.
            patientDataContract.UniqueId = Guid.Empty;

            if (patientDataContract.DisPatient != null)
            {
                patientDataContract.DisPatient.UniqueId = Guid.Empty;
            }

            // Each collection goes through its Has helper first, so a null or empty collection is
            // skipped and not enumerated.
            if (HasContactInfo(patientDataContract))
            {
                foreach (var contactInfo in patientDataContract.ContactInfoCollection)
                {
                    contactInfo.UniqueId = Guid.Empty;
                }
            }

            if (HasPhnCollection(patientDataContract))
            {
                foreach (var phn in patientDataContract.PhnCollection)
                {
                    phn.UniqueId = Guid.Empty;
                }
            }

            // This null check must stay before the three clinical helpers, because those helpers
            // dereference ClinicalInformation without checking it.
            if (patientDataContract.ClinicalInformation != null)
            {
                patientDataContract.ClinicalInformation.UniqueId = Guid.Empty;

                if (HasClinicalProblems(patientDataContract))
                {
                    foreach (var problems in patientDataContract.ClinicalInformation.ClinicalProblemCollection)
                    {
                        problems.UniqueId = Guid.Empty;

                        if (problems.AdverseReaction != null)
                        {
                            problems.AdverseReaction.UniqueId = Guid.Empty;
                        }

                        if (problems.Informant != null)
                        {
                            problems.Informant.UniqueId = Guid.Empty;
                        }
                    }
                }

                if (HasMedicalConditions(patientDataContract))
                {
                    foreach (var condition in patientDataContract.ClinicalInformation.MedicalConditionCollection)
                    {
                        condition.UniqueId = Guid.Empty;

                        if (condition.Informant != null)
                        {
                            condition.Informant.UniqueId = Guid.Empty;
                        }
                    }
                }

                if (HasObservations(patientDataContract))
                {
                    foreach (var observation in patientDataContract.ClinicalInformation.ObservationCollection)
                    {
                        observation.UniqueId = Guid.Empty;
                    }
                }
            }

            // The four addresses are independent, and each is reset only if present.
            if (patientDataContract.AddressHome != null)
            {
                patientDataContract.AddressHome.UniqueId = Guid.Empty;
            }

            if (patientDataContract.AddressDelivery != null)
            {
                patientDataContract.AddressDelivery.UniqueId = Guid.Empty;
            }

            if (patientDataContract.AddressBilling != null)
            {
                patientDataContract.AddressBilling.UniqueId = Guid.Empty;
            }

            if (patientDataContract.AddressOther != null)
            {
                patientDataContract.AddressOther.UniqueId = Guid.Empty;
            }

            // Dispensing options and compliance packs also carry an optional Informant whose
            // UniqueId is reset along with the parent.
            if (HasPharmacyDispensingOptions(patientDataContract))
            {
                foreach (var option in patientDataContract.PharmacyDispensingOptionCollection)
                {
                    option.UniqueId = Guid.Empty;

                    if (option.Informant != null)
                    {
                        option.Informant.UniqueId = Guid.Empty;
                    }
                }
            }

            if (HasPharmacyCompliancePacks(patientDataContract))
            {
                foreach (var option in patientDataContract.PharmacyCompliancePackCollection)
                {
                    option.UniqueId = Guid.Empty;

                    if (option.Informant != null)
                    {
                        option.Informant.UniqueId = Guid.Empty;
                    }
                }
            }

            // Personalizations are reset here even when CleanProperties later drops most of them
            // during an import.
            if (HasPersonalizations(patientDataContract))
            {
                foreach (var option in patientDataContract.PersonalizationCollection)
                {
                    option.UniqueId = Guid.Empty;
                }
            }

            // This resets the patient card entry's own UniqueId, not the UniqueId of the Card it
            // refers to, which CleanData relies on for matching.
            if (HasPatientCards(patientDataContract))
            {
                foreach (var option in patientDataContract.PatientCardCollection)
                {
                    option.UniqueId = Guid.Empty;
                }
            }

            // Both the membership entry and the Group it points to lose their UniqueId.
            if (HasPatientGroups(patientDataContract))
            {
                foreach (var option in patientDataContract.PatientGroups)
                {
                    option.UniqueId = Guid.Empty;

                    if (option.Group != null)
                    {
                        option.Group.UniqueId = Guid.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Dereferences the patient directly, so unlike most public queries here it needs a
        /// non-null argument; HasPhnCollection follows the same rule.
        /// </summary>
        public static bool HasContactInfo(this PatientDataContract patientDataContract)
        {
            return patientDataContract.ContactInfoCollection != null &&
                   patientDataContract.ContactInfoCollection.Any();
        }

        public static bool HasPhnCollection(this PatientDataContract patientDataContract)
        {
            return patientDataContract.PhnCollection != null &&
                   patientDataContract.PhnCollection.Any();
        }

        /// <summary>
        /// The primary PHN is simply the first entry in PhnCollection; a null first entry gives
        /// null, even when later entries exist.
        /// </summary>
        public static string PrimaryPhn(this PatientDataContract patientDataContract)
        {
            if (patientDataContract != null && patientDataContract.HasPhnCollection())
            {
                var firstPhn = patientDataContract.PhnCollection.FirstOrDefault();
                if (firstPhn != null)
                {
                    return firstPhn.Phn;
                }
            }

            return null;
        }

        /// <summary>
        /// These private helpers need a non-null patient, and the clinical ones also need a
        /// non-null ClinicalInformation; CleanUniqueIds guarantees both before calling them.
        /// </summary>
        private static bool HasClinicalProblems(this PatientDataContract patientDataContract)
        {
            return patientDataContract.ClinicalInformation.ClinicalProblemCollection != null &&
                   patientDataContract.ClinicalInformation.ClinicalProblemCollection.Any();
        }

        private static bool HasPatientCards(this PatientDataContract patientDataContract)
        {
            return patientDataContract.PatientCardCollection != null &&
                   patientDataContract.PatientCardCollection.Any();
        }

        private static bool HasPersonalizations(this PatientDataContract patientDataContract)
        {
            return patientDataContract.PersonalizationCollection != null &&
                   patientDataContract.PersonalizationCollection.Any();
        }

        private static bool HasPharmacyCompliancePacks(this PatientDataContract patientDataContract)
        {
            return patientDataContract.PharmacyCompliancePackCollection != null &&
                   patientDataContract.PharmacyCompliancePackCollection.Any();
        }

        private static bool HasPharmacyDispensingOptions(this PatientDataContract patientDataContract)
        {
            return patientDataContract.PharmacyDispensingOptionCollection != null &&
                   patientDataContract.PharmacyDispensingOptionCollection.Any();
        }

        private static bool HasObservations(this PatientDataContract patientDataContract)
        {
            return patientDataContract.ClinicalInformation.ObservationCollection != null &&
                   patientDataContract.ClinicalInformation.ObservationCollection.Any();
        }

        private static bool HasMedicalConditions(this PatientDataContract patientDataContract)
        {
            return patientDataContract.ClinicalInformation.MedicalConditionCollection != null &&
                   patientDataContract.ClinicalInformation.MedicalConditionCollection.Any();
        }

        private static bool HasPatientGroups(this PatientDataContract patientDataContract)
        {
            return patientDataContract.PatientGroups != null &&
                   patientDataContract.PatientGroups.Any();
        }

        /// <summary>
        /// The null-conditional chain returns null for a null patient, a null or empty group list,
        /// or a first membership without a Group; only the first membership is looked at.
        /// </summary>
        public static GroupDataContract FirstPatientGroup(this PatientDataContract patientDataContract)
        {
            return patientDataContract?.PatientGroups?.FirstOrDefault()?.Group;
        }

        /// <summary>
        /// This and the other Is methods that test dispensing options share one test: true when any
        /// option has an ItemCode whose UniqueId equals a specific constant. Options without an
        /// ItemCode are ignored.
        /// </summary>
        public static bool IsExternallyPrepared(this PatientDataContract patient)
        {
            return patient != null &&
                   patient.PharmacyDispensingOptionCollection != null &&
                   patient.PharmacyDispensingOptionCollection.Any(d => d.ItemCode != null && d.ItemCode.UniqueId == ConstantUniqueIds.ExternallyPrepared);
        }

        /// <summary>
        /// Needs at least one external provider with the dispenser service id. When a
        /// personalization type is given, one provider must match both that service id and that
        /// Type; a provider of another service with the requested type does not count.
        /// </summary>
        public static bool IsElectronicDispenser(this PatientDataContract patient, PatientPersonalizationType? specificPatientPersonalizationType = null)
        {
            return patient != null &&
                   patient.HasExternalProvider(ConstantUniqueIds.ProviderDomedicServiceUniqueId) &&
                   (!specificPatientPersonalizationType.HasValue ||
                    patient.ExternalProviders.Any(ep => ep.ServiceUniqueId() == ConstantUniqueIds.ProviderDomedicServiceUniqueId && ep.Type == specificPatientPersonalizationType.Value));
        }

        /// <summary>
        /// ExternalProviders is an array, so Length tests it for emptiness directly.
        /// </summary>
        public static bool HasExternalProviders(this PatientDataContract patient)
        {
            return patient != null &&
                   patient.ExternalProviders != null &&
                   patient.ExternalProviders.Length > 0;
        }

        /// <summary>
        /// Compares the value returned by each provider's ServiceUniqueId() against the given id; a
        /// null provider list gives false.
        /// </summary>
        public static bool HasExternalProvider(this PatientDataContract patient, Guid serviceUniqueId)
        {
            return patient != null &&
                   patient.ExternalProviders != null &&
                   patient.ExternalProviders.Any(ep => ep.ServiceUniqueId() == serviceUniqueId);
        }

        /// <summary>
        /// Lab results are allowed only for the Animal and Patient person types; every other type,
        /// and a null patient, give false.
        /// </summary>
        public static bool CanHaveLabResult(this PatientDataContract patient)
        {
            return patient != null &&
                   (patient.Type == PersonType.Animal ||
                    patient.Type == PersonType.Patient);
        }

        /// <summary>
        /// A null patient falls back to English; otherwise LanguageHelper chooses from the primary
        /// and secondary language.
        /// </summary>
        public static EnumLanguage GetLanguage(this PatientDataContract patient)
        {
            return patient == null ? EnumLanguage.English : LanguageHelper.GetLanguage(patient.Language, patient.SecondaryLanguage);
        }

        /// <summary>
        /// A null patient gives the current thread culture, not an English culture, so GetLanguage
        /// and GetCulture can disagree for null input.
        /// </summary>
        public static CultureInfo GetCulture(this PatientDataContract patient)
        {
            return patient == null ? CultureInfo.CurrentCulture : LanguageHelper.ConvertToCultureInfo(LanguageHelper.GetLanguage(patient.Language, patient.SecondaryLanguage));
        }

        /// <summary>
        /// Counts consent on a contact entry of any category, phone or email alike, as long as the
        /// entry exists.
        /// </summary>
        public static bool HasReceivedNotificationConsent(this PatientDataContract patientDataContract)
        {
            return patientDataContract != null &&
                   patientDataContract.ContactInfoCollection != null &&
                   patientDataContract.ContactInfoCollection.Any(i => i.Entry != null &&
                                                                      i.Entry.HasReceivedNotificationConsent);
        }

        /// <summary>
        /// Phones() already drops entries whose Entry is null, so the predicate can read Entry
        /// directly; a null patient yields an empty sequence and false.
        /// </summary>
        public static bool HasReceivedSMSConsent(this PatientDataContract patientDataContract)
        {
            return patientDataContract.Phones().Any(i => i.Entry.HasReceivedNotificationConsent);
        }

        /// <summary>
        /// Email consent also needs the entry's TypeEmail to be something other than None; an email
        /// entry of type None with consent gives false.
        /// </summary>
        public static bool HasReceivedEmailConsent(this PatientDataContract patientDataContract)
        {
            return patientDataContract != null &&
                   patientDataContract.ContactInfoCollection != null &&
                   patientDataContract.ContactInfoCollection.Any(i => i.Entry != null &&
                                                                      i.Entry.Category == CategoryContactInfo.Email &&
                                                                      i.Entry.TypeEmail != TypeEmailContactInfo.None &&
                                                                      i.Entry.HasReceivedNotificationConsent);
        }

        /// <summary>
        /// Only the first email entry is consulted, whatever its TypeEmail; later email entries are
        /// ignored even if they hold a date.
        /// </summary>
        public static DateTime? EmailNotificationUnsubscribeDate(this PatientDataContract patientDataContract)
        {
            if (patientDataContract != null &&
                patientDataContract.ContactInfoCollection != null)
            {
                var item = patientDataContract.ContactInfoCollection.FirstOrDefault(i => i.Entry != null && i.Entry.Category == CategoryContactInfo.Email);
                if (item != null)
                {
                    return item.Entry.NotificationUnsubscribeDate;
                }
            }

            return null;
        }

        /// <summary>
        /// The phone predicates below also go through Phones(), so a null patient or a null contact
        /// list gives false instead of throwing.
        /// </summary>
        public static bool HasMobilePhone(this PatientDataContract patientDataContract)
        {
            return patientDataContract.Phones().Any(i => i.Entry.TypePhone == TypePhoneContactInfo.Cell);
        }

        public static bool HasDeliveryPhone(this PatientDataContract patientDataContract)
        {
            return patientDataContract.Phones().Any(i => i.Entry.TypePhone == TypePhoneContactInfo.Delivery);
        }

        /// <summary>
        /// A billing phone matches only when its contact type equals the one requested as well.
        /// </summary>
        public static bool HasBillingPhone(this PatientDataContract patientDataContract, ContactTypeContactInfo contactTypeContactInfo)
        {
            return patientDataContract.Phones().Any(i => i.Entry.TypePhone == TypePhoneContactInfo.Billing && i.Entry.ContactType == contactTypeContactInfo);
        }

        /// <summary>
        /// With excludeUnsubscribed set, an email entry with any unsubscribe date is ignored; with
        /// it cleared, every email entry whose TypeEmail is not None counts.
        /// </summary>
        public static bool HasEmail(this PatientDataContract patientDataContract, bool excludeUnsubscribed)
        {
            return patientDataContract != null &&
                   patientDataContract.ContactInfoCollection != null &&
                   patientDataContract.ContactInfoCollection.Any(i => i.Entry != null &&
                                                                      i.Entry.Category == CategoryContactInfo.Email &&
                                                                      i.Entry.TypeEmail != TypeEmailContactInfo.None &&
                                                                     (!excludeUnsubscribed || i.Entry.NotificationUnsubscribeDate == null));
        }

        /// <summary>
        /// Returns the TypeValue of the default phone entry, or null when there is none.
        /// </summary>
        public static string DefaultPhoneNumber(this PatientDataContract patientDataContract)
        {
            var contactInfoEntry = patientDataContract.DefaultPhoneEntry();
            return contactInfoEntry == null ? null : contactInfoEntry.TypeValue;
        }

        /// <summary>
        /// The contact list check here duplicates the one inside Phones(); the result is the same
        /// null either way.
        /// </summary>
        public static ContactInfoEntryDataContract DefaultPhoneEntry(this PatientDataContract patientDataContract)
        {
            if (patientDataContract != null &&
                patientDataContract.ContactInfoCollection != null)
            {
                // The default flag is compared with the number 1, and the first flagged phone wins
                // if several are flagged.
                var phone = patientDataContract.Phones().FirstOrDefault(i => i.Entry.DefaultPhone == 1);
                if (phone != null)
                {
                    return phone.Entry;
                }
            }

            return null;
        }

        /// <summary>
        /// The delivery phone of the patient.
        /// </summary>
        public static ContactInfoEntryDataContract DeliveryPhone(this PatientDataContract patientDataContract)
        {
            // Returns the first phone entry typed Delivery in collection order, or null.
            if (patientDataContract != null && patientDataContract.ContactInfoCollection != null)
            {
                var phone = patientDataContract.Phones().FirstOrDefault(i => i.Entry.TypePhone == TypePhoneContactInfo.Delivery);
                if (phone != null)
                {
                    return phone.Entry;
                }
            }

            return null;
        }

        /// <summary>
        /// Like EmailNotificationUnsubscribeDate, this takes the first email entry regardless of
        /// its TypeEmail, so it can return an address that HasEmail would not count.
        /// </summary>
        public static string Email(this PatientDataContract patientDataContract)
        {
            if (patientDataContract != null &&
                patientDataContract.ContactInfoCollection != null)
            {
                var item = patientDataContract.ContactInfoCollection.FirstOrDefault(i => i.Entry != null && i.Entry.Category == CategoryContactInfo.Email);
                if (item != null)
                {
                    return item.Entry.TypeValue;
                }
            }

            return null;
        }

        /// <summary>
        /// Cell phones sorted by ascending Priority; OrderBy is stable, so entries with equal
        /// priority keep their collection order. For priorities 2, 1, 1 the entries come back
        /// second, third, first. The query is deferred and is evaluated again on each enumeration.
        /// </summary>
        public static IEnumerable<ContactInfoEntryDataContract> MobilePhones(this PatientDataContract patient, bool excludeUnsubscribed)
        {
            return patient.Phones().Where(i => i.Entry.TypePhone == TypePhoneContactInfo.Cell &&
                                               (!excludeUnsubscribed || i.Entry.NotificationUnsubscribeDate == null)).OrderBy(i => i.Priority).Select(i => i.Entry);
        }

        /// <summary>
        /// Returns a deferred filter over the live contact list rather than a snapshot, so later
        /// changes to the list show up in later enumerations.
        /// </summary>
        public static IEnumerable<ContactInfoDataContract> Phones(this PatientDataContract patient)
        {
            if (patient == null || patient.ContactInfoCollection == null)
            {
                return Array.Empty<ContactInfoDataContract>();
            }

            return patient.ContactInfoCollection.Where(i => i.Entry != null && i.Entry.Category == CategoryContactInfo.Phone);
        }

        /// <summary>
        /// Both the phone type and the contact type must match; the first match in collection order
        /// is returned, or null.
        /// </summary>
        public static ContactInfoEntryDataContract FirstPhoneEntry(this PatientDataContract patient, TypePhoneContactInfo typePhoneContactInfo, ContactTypeContactInfo contactTypeContactInfo)
        {
            return patient.Phones().FirstOrDefault(i => i.Entry.TypePhone == typePhoneContactInfo && i.Entry.ContactType == contactTypeContactInfo)?.Entry;
        }

        /// <summary>
        /// Get the patient contact entries that consented to notifications and have not unsubscribed.
        /// </summary>
        public static IEnumerable<ContactInfoEntryDataContract> NotificationEntries(this PatientDataContract patient)
        {
            if (patient == null || patient.ContactInfoCollection == null)
            {
                return Array.Empty<ContactInfoEntryDataContract>();
            }

            // Entries of any category qualify, so both phone and email entries can be returned.
            return patient.ContactInfoCollection.Where(i => i.Entry != null && i.Entry.HasReceivedNotificationConsent && i.Entry.NotificationUnsubscribeDate == null).Select(i => i.Entry);
        }

        /// <summary>
        /// Combines the two consent checks: both give SMSAndEmail, only SMS gives SMS, only email
        /// gives Email, and neither gives None.
        /// </summary>
        public static NotificationConsentType GetNotificationConsentType(this PatientDataContract patient)
        {
            var hasSms = patient.HasReceivedSMSConsent();
            var hasEmail = patient.HasReceivedEmailConsent();
            if (hasSms && hasEmail)
            {
                return NotificationConsentType.SMSAndEmail;
            }

            if (hasSms)
            {
                return NotificationConsentType.SMS;
            }

            return hasEmail ? NotificationConsentType.Email : NotificationConsentType.None;
        }

        /// <summary>
        /// True only for the Establishement person type, spelled as it appears in the enum.
        /// </summary>
        public static bool IsEstablishment(this PatientDataContract patient)
        {
            return patient != null &&
                   patient.Type == PersonType.Establishement;
        }

        /// <summary>
        /// A patient without a Status object is treated as not deceased.
        /// </summary>
        public static bool IsDeceased(this PatientDataContract patient)
        {
            return patient != null &&
                   patient.Status != null &&
                   patient.Status.State == TypeState.Deceased;
        }

        /// <summary>
        /// Same constant-matching test as IsExternallyPrepared, with a different ItemCode constant;
        /// the following Is methods repeat it with their own constants.
        /// </summary>
        public static bool IsUseLiquidOrChewableFormulations(this PatientDataContract patient)
        {
            return patient != null &&
                   patient.PharmacyDispensingOptionCollection != null &&
                   patient.PharmacyDispensingOptionCollection.Any(d => d.ItemCode != null && d.ItemCode.UniqueId == ConstantUniqueIds.UseLiquidOrChewableFormulations);
        }

        public static bool IsSnapCap(this PatientDataContract patient)
        {
            return patient != null &&
                   patient.PharmacyDispensingOptionCollection != null &&
                   patient.PharmacyDispensingOptionCollection.Any(d => d.ItemCode != null && d.ItemCode.UniqueId == ConstantUniqueIds.SnapCapUniqueId);
        }

        public static bool IsAlwaysDispenseGenericProducts(this PatientDataContract patient)
        {
            return patient != null &&
                   patient.PharmacyDispensingOptionCollection != null &&
                   patient.PharmacyDispensingOptionCollection.Any(d => d.ItemCode != null && d.ItemCode.UniqueId == ConstantUniqueIds.AlwaysDispenseGenericProducts);
        }

        public static bool IsAlwaysDispenseBrandProducts(this PatientDataContract patient)
        {
            return patient != null &&
                   patient.PharmacyDispensingOptionCollection != null &&
                   patient.PharmacyDispensingOptionCollection.Any(d => d.ItemCode != null && d.ItemCode.UniqueId == ConstantUniqueIds.AlwaysDispenseBrandProducts);
        }

        public static bool IsSuggestGenericProductsWhenAvailable(this PatientDataContract patient)
        {
            return patient != null &&
                   patient.PharmacyDispensingOptionCollection != null &&
                   patient.PharmacyDispensingOptionCollection.Any(d => d.ItemCode != null && d.ItemCode.UniqueId == ConstantUniqueIds.SuggestGenericProductsWhenAvailable);
        }

        /// <summary>
        /// Returns the first pack flagged IsDefaultOption; when several are flagged, collection
        /// order decides, and when none is flagged the result is null.
        /// </summary>
        public static PharmacyCompliancePackDataContract GetDefaultPharmacyCompliancePack(this PatientDataContract patient)
        {
            return patient == null || patient.PharmacyCompliancePackCollection == null ? null : patient.PharmacyCompliancePackCollection.FirstOrDefault(cp => cp.IsDefaultOption);
        }

        /// <summary>
        /// The two pillbox checks are independent, so a patient can carry both options at once.
        /// </summary>
        public static bool IsPillboxRule24(this PatientDataContract patient)
        {
            return patient != null &&
                   patient.PharmacyDispensingOptionCollection != null &&
                   patient.PharmacyDispensingOptionCollection.Any(d => d.ItemCode != null && d.ItemCode.UniqueId == ConstantUniqueIds.PillboxRule24);
        }

        public static bool IsPillboxRule25(this PatientDataContract patient)
        {
            return patient != null &&
                   patient.PharmacyDispensingOptionCollection != null &&
                   patient.PharmacyDispensingOptionCollection.Any(d => d.ItemCode != null && d.ItemCode.UniqueId == ConstantUniqueIds.PillboxRule25);
        }

        public static bool IsCountTabletsTwice(this PatientDataContract patient)
        {
            return patient != null &&
                   patient.PharmacyDispensingOptionCollection != null &&
                   patient.PharmacyDispensingOptionCollection.Any(d => d.ItemCode != null && d.ItemCode.UniqueId == ConstantUniqueIds.CountTabletsTwice);
        }

        public static bool IsAlwaysSplitTablets(this PatientDataContract patient)
        {
            return patient != null &&
                   patient.PharmacyDispensingOptionCollection != null &&
                   patient.PharmacyDispensingOptionCollection.Any(d => d.ItemCode != null && d.ItemCode.UniqueId == ConstantUniqueIds.AlwaysSplitTablets);
        }

        public static bool IsAlwaysOpenCompliancePack(this PatientDataContract patient)
        {
            return patient != null &&
                   patient.PharmacyDispensingOptionCollection != null &&
                   patient.PharmacyDispensingOptionCollection.Any(d => d.ItemCode != null && d.ItemCode.UniqueId == ConstantUniqueIds.AlwaysOpenCompliancePack);
        }

        public static bool IsDoNotSendToDispenser(this PatientDataContract patient)
        {
            return patient != null &&
                   patient.PharmacyDispensingOptionCollection != null &&
                   patient.PharmacyDispensingOptionCollection.Any(d => d.ItemCode != null && d.ItemCode.UniqueId == ConstantUniqueIds.DoNotSendToDispenser);
        }

        public static bool IsChildProofCap(this PatientDataContract patient)
        {
            return patient != null &&
                   patient.PharmacyDispensingOptionCollection != null &&
                   patient.PharmacyDispensingOptionCollection.Any(d => d.ItemCode != null && d.ItemCode.UniqueId == ConstantUniqueIds.ChildProofCap);
        }

        /// <summary>
        /// Concatenates standard consents, then pillbox justifications, then chronic service
        /// justifications into a new array, skipping any null collection; all three element types
        /// must be assignable to PatientConsentDataContract.
        /// </summary>
        public static PatientConsentDataContract[] AllPatientConsents(this PatientDataContract patient)
        {
            if (patient == null)
            {
                return Array.Empty<PatientConsentDataContract>();
            }

            var consents = new List<PatientConsentDataContract>();

            if (patient.StandardPatientConsentCollection != null)
            {
                consents.AddRange(patient.StandardPatientConsentCollection);
            }

            if (patient.PillboxJustificationCollection != null)
            {
                consents.AddRange(patient.PillboxJustificationCollection);
            }

            if (patient.ChronicServiceJustificationCollection != null)
            {
                consents.AddRange(patient.ChronicServiceJustificationCollection);
            }

            return consents.ToArray();
        }

        /// <summary>
        /// Only the standard consent collection is checked; the justification collections gathered
        /// by AllPatientConsents are not consulted here.
        /// </summary>
        public static bool IsConsentActive(this PatientDataContract patient, string consentType, bool validateStartDate, bool validateExpiryDate)
        {
            return patient != null && patient.StandardPatientConsentCollection.IsActive(consentType, validateStartDate, validateExpiryDate);
        }

        /// <summary>
        /// A patient with no cards cannot qualify.
        /// </summary>
        public static bool IsClaimVaccineByPfss(this PatientDataContract patient)
        {
            if (patient == null ||
                patient.PatientCardCollection == null ||
                !patient.PatientCardCollection.Any())
            {
                return false;
            }

            // Any active card whose third party is a primary federal one qualifies, wherever that
            // card sits in the list.
            if (patient.PatientCardCollection.Any(pc => pc.Status == TypeState.Active && ConstantUniqueIds.IsPrimaryFederalThirdParty(pc.ThirdPartyUniqueId)))
            {
                return true;
            }

            // Only validate if the third party is not a Primary Federal one and when it's the primary one.
            if (patient.PatientCardCollection[0].Status == TypeState.Active &&
                (patient.PatientCardCollection[0].ThirdPartyUniqueId == ConstantUniqueIds.RcmpThirdPartyUniqueId ||
                patient.PatientCardCollection[0].ThirdPartyUniqueId == ConstantUniqueIds.NihbThirdPartyUniqueId))
            {
                // Example: if the first card is an active Rcmp or Nihb card and PhnCollection is
                // empty or its first PHN is blank, the result is true; if a PHN is present, it is
                // false.
                return string.IsNullOrWhiteSpace(patient.PrimaryPhn());
            }

            return false;
        }

        /// <summary>
        /// A main account qualifies by existing alone; otherwise at least one caregiver profile
        /// must be unexpired, going by IsExpired.
        /// </summary>
        public static bool IsPharmacyLink(this PatientDataContract patient)
        {
            return patient != null &&
                   patient.PharmacyLinkProfiles != null &&
                   (patient.PharmacyLinkProfiles.MainAccount != null ||
                    (patient.PharmacyLinkProfiles.Caregivers != null &&
                     patient.PharmacyLinkProfiles.Caregivers.Any(ppl => !ppl.IsExpired())));
        }

        public static bool IsPharmacyLinkMainAccount(this PatientDataContract patient)
        {
            return patient != null &&
                   patient.PharmacyLinkProfiles != null &&
                   patient.PharmacyLinkProfiles.MainAccount != null;
        }

        /// <summary>
        /// Reuses IsPharmacyLinkMainAccount so that the MainAccount dereference happens only after
        /// the null checks.
        /// </summary>
        public static bool IsPharmacyLinkMainAccountRegistered(this PatientDataContract patient)
        {
            return IsPharmacyLinkMainAccount(patient) &&
                   patient.PharmacyLinkProfiles.MainAccount.LinkStatus == LinkStatus.Registered;
        }

        /// <summary>
        /// Notifications can be customized only while the link profiles report no significant link
        /// that is registered or in review.
        /// </summary>
        public static bool CanCustomizeNotifications(this PatientDataContract patient)
        {
            if (patient == null)
            {
                return false;
            }

            return !patient.PharmacyLinkProfiles.HasSignificantLinkRegisteredOrInReview();
        }

        /// <summary>
        /// The reverse style of check: a work order needs a significant registered link.
        /// </summary>
        public static bool CanCreatePharmacyLinkWorkOrder(this PatientDataContract patient)
        {
            if (patient == null)
            {
                return false;
            }

            return patient.PharmacyLinkProfiles.HasSignificantLinkRegistered();
        }

        /// <summary>
        /// Only the feature flag combined with a missing registered link restricts the patient:
        /// flag set and no registered link gives true; flag cleared gives false in every case.
        /// </summary>
        public static bool IsRestrictedToDeferredPrescription(this PatientDataContract patient, bool isAuthorizeOnlyCreationOfDeferredPrescriptionEnabled)
        {
            if (patient == null)
            {
                return false;
            }

            return isAuthorizeOnlyCreationOfDeferredPrescriptionEnabled && !patient.PharmacyLinkProfiles.HasSignificantLinkRegistered();
        }

        /// <summary>
        /// True whenever a TorsaTroPatient object is attached, whatever its content.
        /// </summary>
        public static bool IsTorsaTro(this PatientDataContract patient)
        {
            return patient != null &&
                   patient.TorsaTroPatient != null;
        }

        /// <summary>
        /// This method generates and patient card based on seed data.
        /// Inactive cards are a temporary solution while the PatientCard
        /// are being implemented.
        /// </summary>
        /// <param name="patient">PatientDataContract to create the card</param>
        /// <param name="thirdPartyUniqueId">THird Party Unique Id (eg. ODB)</param>
        /// <param name="timeZoneInfo">Establishment timezone</param>
        /// <param name="carrierId">Carrier ID</param>
        public static PatientCardDataContract GenerateInactiveCard(this PatientDataContract patient, Guid thirdPartyUniqueId, TimeZoneInfo timeZoneInfo, string carrierId, bool generateTemporaryProof = false)
        {
            // Only the Odb and Ramq third parties produce a card; every other id, or a case where
            // neither branch applies, falls through to null. Each card returned is Inactive with
            // Priority 0 and links to the patient by UniqueId.
            if (patient == null)
            {
                return null;
            }

            // The Odb branch needs an Ontario PHN with a non-empty value; without one the method
            // goes on to the Ramq test, which fails for this id, and returns null.
            if (thirdPartyUniqueId == ConstantUniqueIds.OdbThirdPartyUniqueId &&
                patient.PhnCollection != null)
            {
                if (patient.PhnCollection.Any(p => !string.IsNullOrEmpty(p.Phn) && p.Province == EnumCanadaProvince.Ontario))
                {
                    // The Odb card stores the Ontario PHN as ClientId, the given carrier id as
                    // CarrierId, and an empty PersonCode.
                    return new PatientCardDataContract
                    {
                        Card = new DataContractBase() { UniqueId = ConstantUniqueIds.CardOdbUniqueId },
                        Beneficiary = Infrastructure.DataContract.Enum.Beneficiary.Insured,
                        FieldValues = new Dictionary<string, string>
                        {
                            { "ClientId", patient.PhnCollection.First(p => p.Province == EnumCanadaProvince.Ontario).Phn },
                            { "CarrierId", carrierId },
                            { "PersonCode", string.Empty }
                        },
                        Status = TypeState.Inactive,
                        Priority = 0,
                        PatientId = new DataContractBase() { UniqueId = patient.UniqueId },
                        AdjudicatorAgreementType = AdjudicatorAgreementType.Odb,
                        ThirdPartyUniqueId = thirdPartyUniqueId
                    };
                }
            }

            // For Ramq, a Quebec PHN takes precedence; a temporary proof is considered only when
            // there is no such PHN.
            if (thirdPartyUniqueId == ConstantUniqueIds.RamqThirdPartyUniqueId)
            {
                if (patient.PhnCollection != null)
                {
                    // The Quebec PHN becomes ClientId and the beneficiary is Insured; unlike the
                    // Odb card, no carrier or person code fields are added.
                    if (patient.PhnCollection.Any(p => p.Province == EnumCanadaProvince.Quebec && !string.IsNullOrEmpty(p.Phn)))
                    {
                        return new PatientCardDataContract
                        {
                            Card = new DataContractBase() { UniqueId = ConstantUniqueIds.RamqInsuranceCard },
                            Beneficiary = Infrastructure.DataContract.Enum.Beneficiary.Insured,
                            FieldValues = new Dictionary<string, string>
                            {
                                { "ClientId", patient.PhnCollection.First(p => p.Province == EnumCanadaProvince.Quebec).Phn }
                            },
                            Status = TypeState.Inactive,
                            Priority = 0,
                            PatientId = new DataContractBase() { UniqueId = patient.UniqueId },
                            AdjudicatorAgreementType = AdjudicatorAgreementType.Ramq,
                            ThirdPartyUniqueId = ConstantUniqueIds.RamqThirdPartyUniqueId
                        };
                    }
                }

                // A temporary proof is built only on request and only when a birth date is known;
                // otherwise the method returns null.
                if (generateTemporaryProof && patient.BirthDate != null)
                {
                    // The generator receives a throwaway contract holding only the birth date,
                    // names, gender and one empty Quebec PHN, so the real patient is not passed to
                    // it.
                    var ramqGenerator = new PhnGenerator(EnumCanadaProvince.Quebec);
                    var temporaryGeneratePerform =
                        new PatientDataContract
                        {
                            BirthDate = patient.BirthDate,
                            PhnCollection = new PhnDataContract[] {
                                new PhnDataContract
                                {
                                    Id = 0,
                                    Phn = string.Empty,
                                    Province = EnumCanadaProvince.Quebec
                                }
                            },
                            FirstName = patient.FirstName,
                            LastName = patient.LastName,
                            Gender = patient.Gender
                        };

                    // The age comes from BirthDateHelper.AgeInYear in the establishment time zone:
                    // an age of 14 or more gives TemporaryProofDependent, and 13 or less gives
                    // NotInsured.
                    return new PatientCardDataContract
                    {
                        Card = new DataContractBase() { UniqueId = ConstantUniqueIds.RamqInsuranceCard },
                        Beneficiary = BirthDateHelper.AgeInYear(patient.BirthDate.Value, timeZoneInfo) >= 14 ? Infrastructure.DataContract.Enum.Beneficiary.TemporaryProofDependent : Infrastructure.DataContract.Enum.Beneficiary.NotInsured,
                        FieldValues = new Dictionary<string, string>
                        {
                            { "ClientId", ramqGenerator.Generate(temporaryGeneratePerform) }
                        },
                        Status = TypeState.Inactive,
                        Priority = 0,
                        PatientId = new DataContractBase() { UniqueId = patient.UniqueId },
                        AdjudicatorAgreementType = AdjudicatorAgreementType.Ramq,
                        ThirdPartyUniqueId = ConstantUniqueIds.RamqThirdPartyUniqueId
                    };
                }
            }

            // Reached for any unsupported third party, and for an Odb or Ramq request that met
            // none of the conditions above.
            return null;
        }

        /// <summary>
        /// Conversion goes through PatientSearchResultConverter.ConvertTo and casts the result; a
        /// null patient gives null without calling the converter.
        /// </summary>
        public static PatientSearchResultDataContract ToPatientSearchResultDataContract(this PatientDataContract patient)
        {
            if (patient != null)
            {
                return (PatientSearchResultDataContract)new PatientSearchResultConverter().ConvertTo(patient, typeof(PatientSearchResultDataContract));
            }

            return null;
        }

        /// <summary>
        /// Printing supports only French and English: a primary language of either is used as is.
        /// </summary>
        public static EnumLanguage GetPrintingPatientLanguage(this PatientDataContract patient)
        {
            if (patient == null)
            {
                return EnumLanguage.English;
            }

            if (patient.Language == EnumLanguage.French || patient.Language == EnumLanguage.English)
            {
                return patient.Language;
            }

            // For any other primary language, a French secondary language gives French; every
            // other secondary value falls back to English.
            return patient.SecondaryLanguage == SoftwareLanguage.French ? EnumLanguage.French : EnumLanguage.English;
        }

        public static PatientPaymentCardDataContract PrimaryPaymentCard(this PatientDataContract patient)
        {
            if (patient == null)
            {
                return null;
            }

            if (patient.PatientPaymentCardCollection == null)
            {
                return null;
            }

            // Inactive payment cards are ignored; among active ones the lowest Priority wins, and
            // ties keep collection order. Priorities 3 and 1 select the card with 1.
            return patient.PatientPaymentCardCollection.Where(pc => pc.Status == TypeState.Active).OrderBy(pc => pc.Priority).FirstOrDefault();
        }
    }
}
