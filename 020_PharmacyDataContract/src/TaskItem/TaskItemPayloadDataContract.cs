/*
 * Models the generic payload of a task item: an optional patient plus lists of address, phone,
 * coverage plan, medical condition and allergy changes, with Clone deep-copying all of it. The
 * extension class turns payload strings into objects, where blank text yields null, and turns
 * objects back into strings, where null yields null. It also classifies a payload by which lists
 * or flags it fills. It maps a payload into a PatientDataContract, taking the PHN from the patient
 * or a matching provincial plan, phones and email as contact entries, the last address as the home
 * address, and link profiles from the containing task item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Newtonsoft.Json;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.DataContract.TaskItem
{
    /// <summary>
    /// Used for deserialization of the generic 'payload' field of a task item.
    /// </summary>
    [DataContract]
    public class TaskItemPayloadDataContract
    {
        [DataMember]
        [JsonProperty("patient")]
        public TaskItemPayloadPatientDataContract Patient { get; set; }

        [DataMember]
        [JsonProperty("addressList")]
        public List<TaskItemPayloadAddressDataContract> AddressList { get; set; }

        [DataMember]
        [JsonProperty("phoneList")]
        public List<TaskItemPayloadPhoneDataContract> PhoneList { get; set; }

        /// <summary>
        /// The JSON name is planList rather than the property name, so incoming payloads must use
        /// planList for coverage plans.
        /// </summary>
        [DataMember]
        [JsonProperty("planList")]
        public List<TaskItemPayloadCoveragePlanDataContract> CoveragePlanList { get; set; }

        [DataMember]
        [JsonProperty("medicalConditionList")]
        public List<TaskItemPayloadMedicalConditionDataContract> MedicalConditionList { get; set; }

        /// <summary>
        /// Set on its own, this still makes IsMedicalConditionTask return true even when
        /// MedicalConditionList is null or empty.
        /// </summary>
        [DataMember]
        [JsonProperty("noKnownMedicalCondition")]
        public bool NoKnownMedicalCondition { get; set; }

        [DataMember]
        [JsonProperty("allergyList")]
        public List<TaskItemPayloadAllergyDataContract> AllergyList { get; set; }

        [DataMember]
        [JsonProperty("noKnownAllergy")]
        public bool NoKnownAllergy { get; set; }

        /// <summary>
        /// Builds a deep copy: Patient and each list entry go through their own Clone, and null
        /// members stay null. Results are cast with as, so an entry whose Clone returned another
        /// type would become null; a null element in a source list throws.
        /// </summary>
        public object Clone()
        {
            return new TaskItemPayloadDataContract
            {
                Patient = (Patient != null) ? Patient.Clone() as TaskItemPayloadPatientDataContract : null,
                AddressList = AddressList != null ? AddressList.Select(a => a.Clone() as TaskItemPayloadAddressDataContract).ToList() : null,
                PhoneList = PhoneList != null ? PhoneList.Select(p => p.Clone() as TaskItemPayloadPhoneDataContract).ToList() : null,
                CoveragePlanList = CoveragePlanList != null ? CoveragePlanList.Select(c => c.Clone() as TaskItemPayloadCoveragePlanDataContract).ToList() : null,
                MedicalConditionList = MedicalConditionList != null ? MedicalConditionList.Select(mc => mc.Clone() as TaskItemPayloadMedicalConditionDataContract).ToList() : null,
                NoKnownMedicalCondition = NoKnownMedicalCondition,
                AllergyList = AllergyList != null ? AllergyList.Select(mc => mc.Clone() as TaskItemPayloadAllergyDataContract).ToList() : null,
                NoKnownAllergy = NoKnownAllergy,
            };
        }
    }

    /// <summary>
    /// The Is...Task checks are independent, so one payload can count as several kinds at once,
    /// e.g. a payload with one phone and NoKnownAllergy set is both a phone task and an allergy
    /// task.
    /// </summary>
    public static class TaskItemPayloadDataContractExtensions
    {
        /// <summary>
        /// Deserializes a payload as <see cref="TaskItemPayloadDataContract"/>.
        /// </summary>
        /// <param name="payload">the field being deserialized. Can be empty, in which case null will be returned.</param>
        /// <returns>the de-serialized <see cref="TaskItemPayloadDataContract"/>. Can be null</returns>
        public static TaskItemPayloadDataContract Deserialize(this string payload)
        {
            // Blank or whitespace-only text returns null without calling Json.NET; the JSON
            // literal null also yields null, while malformed JSON throws from JsonConvert.
            return string.IsNullOrWhiteSpace(payload) ? null : JsonConvert.DeserializeObject<TaskItemPayloadDataContract>(payload);
        }

        /// <summary>
        /// Deserializes a payload as <see cref="TaskItemPayloadDataContract"/>. Useful for detecting success or failure when deserializing in one condition.
        /// </summary>
        /// <param name="payload">the field being deserialized. Can be empty, in which case null will be returned.</param>
        /// <param name="result">the deserialization result. It is only available if method returned true.</param>
        /// <returns>if true, deserialization was succesful.</returns>
        public static bool DeserializeOut(this string payload, out TaskItemPayloadDataContract result)
        {
            // Returns false for blank input and for JSON that deserializes to null; malformed JSON
            // raises the Json.NET exception instead of returning false.
            result = Deserialize(payload);
            return result != null;
        }

        /// <summary>
        /// Same rule as Deserialize: blank text gives null, and anything else goes to Json.NET as
        /// TaskItemPayloadNewRxRequestDataContract.
        /// </summary>
        public static TaskItemPayloadNewRxRequestDataContract DeserializeNewRxRequest(this string payload)
        {
            return string.IsNullOrWhiteSpace(payload) ? null : JsonConvert.DeserializeObject<TaskItemPayloadNewRxRequestDataContract>(payload);
        }

        public static TaskItemPayloadTransferRxRequestDataContract DeserializeTransferRxRequest(this string payload)
        {
            return string.IsNullOrWhiteSpace(payload) ? null : JsonConvert.DeserializeObject<TaskItemPayloadTransferRxRequestDataContract>(payload);
        }

        /// <summary>
        /// Null input gives null rather than the text "null", so a missing payload round-trips
        /// through Serialize and Deserialize as null.
        /// </summary>
        public static string Serialize(this TaskItemPayloadDataContract taskItemPayload)
        {
            return taskItemPayload == null ? null : JsonConvert.SerializeObject(taskItemPayload);
        }

        public static string Serialize(this TaskItemPayloadNewRxRequestDataContract taskItemPayload)
        {
            return taskItemPayload == null ? null : JsonConvert.SerializeObject(taskItemPayload);
        }

        public static string Serialize(this TaskItemPayloadTransferRxRequestDataContract taskItemPayload)
        {
            return taskItemPayload == null ? null : JsonConvert.SerializeObject(taskItemPayload);
        }

        /// <summary>
        /// Maps the payload to <see cref="PatientDataContract"/>.
        /// </summary>
        /// <param name="taskItemPayload">the <see cref="TaskItemPayloadDataContract"/> being mapped to <see cref="PatientDataContract"/>.</param>
        /// <param name="taskItem">the containing <see cref="TaskItemDataContract"/> will be used for patient link profile mapping if needed.</param>
        /// <param name="defaultProvince">the province to use as default when dealing with provider agnostic system.</param>
        /// <param name="createPharmacyLinkProfiles">if false, won't attempt to map <see cref="PharmacyLinkProfilesDataContract"/>.</param>
        /// <returns></returns>
        public static PatientDataContract ToPatientDataContract(
            this TaskItemPayloadDataContract taskItemPayload,
            TaskItemDataContract taskItem,
            EnumCanadaProvince defaultProvince,
            bool createPharmacyLinkProfiles = true)
        {
            // Returns null whenever the payload or its Patient is missing, even if the lists hold
            // phones or addresses; nothing is mapped without a patient.
            if (taskItemPayload?.Patient == null)
            {
                return null;
            }

            var patient = new PatientDataContract
            {
                FirstName = taskItemPayload.Patient.FirstName,
                LastName = taskItemPayload.Patient.LastName,
            };

            patient.Status = new Status
            {
                State = TypeState.Unknown,
            };

            patient.BirthDate = taskItemPayload.Patient.BirthDate;
            // A missing gender falls back to PersonGender.Unknown instead of staying null.
            patient.Gender = taskItemPayload.Patient.Gender ?? PersonGender.Unknown;
            // Starts empty so that the phone loop below can tell the first phone from the rest by
            // the collection count.
            patient.ContactInfoCollection = new System.ComponentModel.BindingList<ContactInfoDataContract>();
            if (taskItemPayload.Patient.WrittenLanguageCodeSpecified)
            {
                // Only the exact lower-case string "fr" selects French; any other value, such as
                // "FR", gives English. When the flag is false, Language keeps the value
                // PatientDataContract starts with.
                patient.Language = string.Equals("fr", taskItemPayload.Patient.WrittenLanguageCode) ? EnumLanguage.French : EnumLanguage.English;
            }

            // If PHN is passed, will use it as patient PHN.
            // Otherwise, will attempt to use the client id from a provincial coverage plan as patient PHN.
            if (!string.IsNullOrWhiteSpace(taskItemPayload.Patient.Phn))
            {
                // A PHN on the patient wins over any plan, and it is always tagged with
                // defaultProvince, whatever province the payload's addresses or plans name.
                var patientPhn = new PhnDataContract
                {
                    Phn = taskItemPayload.Patient.Phn,
                    Province = defaultProvince,
                };

                patient.PhnCollection = new[] { patientPhn };
            }
            else if (taskItemPayload.CoveragePlanList?.Any(cp => cp.IsProvincialPlan) == true)
            {
                // Find returns the first qualifying plan in list order, so later provincial plans
                // for the same province are ignored.
                var provincialPlan = taskItemPayload.CoveragePlanList.Find(cp => cp.IsProvincialPlan && cp.ProvincialPlanProv != null && cp.ProvincialPlanProv.Value == defaultProvince);

                // A plan with ClientIdSpecified set but a null ClientId throws a
                // NullReferenceException at ToUpperInvariant.
                if (provincialPlan?.ClientIdSpecified == true)
                {
                    var patientPhn = new PhnDataContract
                    {
                        Phn = provincialPlan.ClientId.ToUpperInvariant(),
                        Province = defaultProvince,
                    };

                    patient.PhnCollection = new[] { patientPhn };
                }
            }

            if (taskItemPayload.PhoneList != null)
            {
                foreach (var phone in taskItemPayload.PhoneList)
                {
                    // DefaultPhone is 1 only while the collection is still empty, so with two
                    // phones the entries get 1 and then 0. A missing PhoneType becomes the enum's
                    // default value, and the extension is copied only when ExtensionSpecified is
                    // true.
                    patient.ContactInfoCollection.Add(new ContactInfoDataContract
                    {
                        Entry = new ContactInfoEntryDataContract
                        {
                            Category = CategoryContactInfo.Phone,
                            TypeValue = PhoneNumberHelper.StripPhoneNumber(phone.Phone),
                            TypePhone = phone.PhoneType.GetValueOrDefault(),
                            DefaultPhone = (byte)(patient.ContactInfoCollection.Count == 0 ? 1 : 0),
                            PhoneExtension = phone.ExtensionSpecified ? phone.Extension : null
                        },
                    });
                }
            }

            // Email is added only when it is not blank, and it is always typed as home email. It
            // comes after the phones, so it never affects which phone is the default.
            if (!string.IsNullOrWhiteSpace(taskItemPayload.Patient.Email))
            {
                patient.ContactInfoCollection.Add(new ContactInfoDataContract
                {
                    Entry = new ContactInfoEntryDataContract
                    {
                        Category = CategoryContactInfo.Email,
                        TypeValue = taskItemPayload.Patient.Email,
                        TypeEmail = TypeEmailContactInfo.Home,
                    },
                });
            }

            if (taskItemPayload.AddressList != null)
            {
                foreach (var address in taskItemPayload.AddressList)
                {
                    // Each address overwrites AddressHome, so only the last entry is kept; with
                    // two entries the second wins, and the UseFor flags are not consulted.
                    // Address2 becomes an empty string when it is not flagged.
                    patient.AddressHome = new Infrastructure.DataContract.Address.AddressDataContract
                    {
                        StreetName = address.Address1,
                        UnitSuiteApt = address.Address2Specified ? address.Address2 : string.Empty,
                        City = address.City,
                        Province = Infrastructure.DataContract.Common.HardcodedCollections.Provinces.FirstOrDefault(i => i.Province == address.Province),
                        PostalCode = address.PostalCode,
                    };
                }
            }

            // Short-circuit evaluation means taskItem is dereferenced only when
            // createPharmacyLinkProfiles is true, so callers passing false may pass a null
            // taskItem. Profiles are created only when both the user account guid and the patient
            // link guid are present.
            if (createPharmacyLinkProfiles && 
                taskItem.UserAccountGuid.HasValue &&
                taskItem.PatientLinkGuid.HasValue)
            {
                patient.PharmacyLinkProfiles = new PharmacyLinkProfilesDataContract();

                // Without a dependent guid the link becomes MainAccount; with one it becomes the
                // single Caregivers entry, which still carries UserAccountGuid and not the
                // dependent guid. Both branches mark the link AssociationCompleted.
                if (!taskItem.UserAccountDependentGuid.HasValue)
                {
                    // Link is to a Main Account
                    patient.PharmacyLinkProfiles.MainAccount = new PatientPharmacyLinkDataContract
                    {
                        UserAccountGuid = taskItem.UserAccountGuid,
                        LinkGuid = taskItem.PatientLinkGuid,
                        LinkStatus = Infrastructure.DataContract.ExternalSystem.Enum.LinkStatus.AssociationCompleted,
                    };
                }
                else
                {
                    // Link is to a Caregiver
                    patient.PharmacyLinkProfiles.Caregivers = new[]
                    {
                        new PatientPharmacyLinkDataContract
                        {
                            UserAccountGuid = taskItem.UserAccountGuid,
                            LinkGuid = taskItem.PatientLinkGuid,
                            LinkStatus = Infrastructure.DataContract.ExternalSystem.Enum.LinkStatus.AssociationCompleted,
                        },
                    };
                }
            }

            return patient;
        }

        /// <summary>
        /// Will return true if <see cref="TaskItemPayloadDataContract"/> contains a phone change request.
        /// </summary>
        public static bool IsPhoneTask(this TaskItemPayloadDataContract taskItemPayload)
        {
            // A null payload counts as no phone change; otherwise this is a phone task only when
            // PhoneList is non-null and has at least one entry.
            if (taskItemPayload == null)
            {
                return false;
            }

            return taskItemPayload.PhoneList?.Any() == true;
        }

        /// <summary>
        /// Will return true if <see cref="TaskItemPayloadDataContract"/> contains an address change request.
        /// </summary>
        public static bool IsAddressTask(this TaskItemPayloadDataContract taskItemPayload)
        {
            if (taskItemPayload == null)
            {
                return false;
            }

            return taskItemPayload.AddressList?.Any() == true;
        }

        /// <summary>
        /// Will return true if <see cref="TaskItemPayloadDataContract"/> contains a coverage plan change request.
        /// </summary>
        public static bool IsCoveragePlanTask(this TaskItemPayloadDataContract taskItemPayload)
        {
            if (taskItemPayload == null)
            {
                return false;
            }

            return taskItemPayload.CoveragePlanList?.Any() == true;
        }

        /// <summary>
        /// Will return true if <see cref="TaskItemPayloadDataContract"/> contains a medical condition change request.
        /// </summary>
        public static bool IsMedicalConditionTask(this TaskItemPayloadDataContract taskItemPayload)
        {
            if (taskItemPayload == null)
            {
                return false;
            }

            // True when the list has entries or when NoKnownMedicalCondition is set, so a payload
            // that only declares no known condition still counts; IsAllergyTask follows the same
            // rule.
            return taskItemPayload.MedicalConditionList?.Any() == true || taskItemPayload.NoKnownMedicalCondition;
        }

        /// <summary>
        /// Will return true if <see cref="TaskItemPayloadDataContract"/> contains a allergy change request.
        /// </summary>
        public static bool IsAllergyTask(this TaskItemPayloadDataContract taskItemPayload)
        {
            if (taskItemPayload == null)
            {
                return false;
            }

            return taskItemPayload.AllergyList?.Any() == true || taskItemPayload.NoKnownAllergy;
        }

        /// <summary>
        /// Will return true if <see cref="TaskItemPayloadDataContract"/> contains an identity verification task.
        /// </summary>
        public static bool IsIdentityVerificationTask(this TaskItemPayloadDataContract taskItemPayload)
        {
            if (taskItemPayload == null)
            {
                return false;
            }
            
            // True only when the patient exists and its DocumentType equals
            // DocumentType.Identification; a null patient or a null document type gives false.
            return taskItemPayload?.Patient?.DocumentType != null && taskItemPayload.Patient.DocumentType == DocumentType.Identification;
        }
    }

    /// <summary>
    /// Holds attached document content as a base64 string with its MIME type; nothing here decodes
    /// or checks either value, and Clone copies both strings into a new instance.
    /// </summary>
    [DataContract]
    public class TaskItemPayloadDocumentDataContract
    {
        [DataMember]
        [JsonProperty("base64String")]
        public string Base64String { get; set; }

        [DataMember]
        [JsonProperty("mimeType")]
        public string MimeType { get; set; }

        public object Clone()
        {
            return new TaskItemPayloadDocumentDataContract
            {
                Base64String = Base64String,
                MimeType = MimeType,
            };
        }
    }
}
