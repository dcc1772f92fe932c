/*
 * Builds the bilingual English and French summary lists shown in a patient header: insurances,
 * medical conditions, dispensing options, clinical information (allergies, intolerances, other
 * problems) and notifications. Each public method passes the patient, a private builder overload
 * of the same name and the caller's callback to the QueueableController entry at a fixed index in
 * a static list, so building and callback delivery go through that controller. The builders read
 * the patient contract, look up names through the CDM client, the patient client or the insurance
 * data handler, and fall back to resource strings read per culture when nothing applies. The
 * clients and the handler are created lazily from factories on first use. The clinical and medical
 * condition builders also write LocalizedName onto the items in the patient's own arrays, so the
 * patient passed in is changed.
 */
#region Imports

using System;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Common;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Infrastructure.Proxy;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Patient.Enum;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Patient.Resources;
using Pharmacy.Presentation.Module.Patient.ViewModels.Resources;
using Global = Pharmacy.Presentation.Module.Patient.Resources.Global;
using MedicalConditionDataContract = Pharmacy.DataContract.Patient.MedicalConditionDataContract;
using CdmMedicalConditionDataContract = Infrastructure.DataContract.CDM.MedicalConditionDataContract;

#endregion

namespace Pharmacy.Presentation.Module.Patient.Controllers
{
    public class ShellPatientHeaderController : IShellPatientHeaderController
    {
        private readonly Lazy<IInsuranceDataHandler> _insuranceDataHandler;
        private readonly Lazy<IPharmacyCdmServiceSimpleClient> _pharmacyCdmClient;
        private readonly Lazy<IPatientServiceSimpleClient> _patientClient;

        /// <summary>
        /// Static, so shared by every instance of this controller. Each public method uses a
        /// hard-coded index into this list that must match the position of its name here (0
        /// insurances through 6 insurance initialization); reordering the names without changing
        /// the indices routes work to the wrong entry.
        /// </summary>
        private static readonly List<QueueableController> QueueableControllers = QueueableController.InitList(
                "ShellPatientHeaderController.PopulateInsurances",
                "ShellPatientHeaderController.PopulateMedicalConditions",
                "ShellPatientHeaderController.PopulateDispensingOptions",
                "ShellPatientHeaderController.PopulateClinicalInformations",
                "ShellPatientHeaderController.PopulatePatientNotifications",
                "ShellPatientHeaderController.AddPatientToUserHistoryList",
                "ShellPatientHeaderController.InitializeInsurance");

        private IInsuranceDataHandler InsuranceDataHandler
        {
            get { return _insuranceDataHandler.Value; }
        }

        private IPharmacyCdmServiceSimpleClient PharmacyCdmClient
        {
            get { return _pharmacyCdmClient.Value; }
        }

        private IPatientServiceSimpleClient PatientClient
        {
            get { return _patientClient.Value; }
        }

        public ShellPatientHeaderController(
            Func<IInsuranceDataHandler> insuranceDataHandlerFactory,
            Func<IPharmacyCdmServiceSimpleClient> pharmacyCdmClient,
            Func<IPatientServiceSimpleClient> patientClientFactory)
        {
            // No factory runs here; each runs at most once, on the first read of its property.
            // With the default Lazy mode, an exception thrown by a factory is cached and rethrown
            // on every later read.
            _insuranceDataHandler = new Lazy<IInsuranceDataHandler>(insuranceDataHandlerFactory);
            _pharmacyCdmClient = new Lazy<IPharmacyCdmServiceSimpleClient>(pharmacyCdmClient);
            _patientClient = new Lazy<IPatientServiceSimpleClient>(patientClientFactory);
        }

        public void PopulateInsurances(PatientDataContract patient, Action<ShellPatientHeaderInsurances> callback)
        {
            // The method group resolves to the private single-argument overload, which returns the
            // result object handed to the callback.
            QueueableControllers[0].Enqueue(patient, PopulateInsurances, callback);
        }

        public void PopulateMedicalConditions(PatientDataContract patient,
            Action<ShellPatientHeaderMedicalConditions> callback)
        {
            QueueableControllers[1].Enqueue(patient, PopulateMedicalConditions, callback);
        }

        public void PopulateDispensingOptions(PatientDataContract patient,
            Action<ShellPatientHeaderDispensingOptions> callback)
        {
            QueueableControllers[2].Enqueue(patient, PopulateDispensingOptions, callback);
        }

        public void PopulateClinicalInformations(PatientDataContract patient,
            Action<ShellPatientHeaderClinicalInformations> callback)
        {
            QueueableControllers[3].Enqueue(patient, PopulateClinicalInformations, callback);
        }

        public void PopulatePatientNotifications(PatientDataContract patient,
            Action<ShellPatientHeaderNotifications> callback)
        {
            QueueableControllers[4].Enqueue(patient, PopulatePatientNotifications, callback);
        }

        public void AddPatientToUserHistoryList(Guid patientUniqueId)
        {
            // The lambda captures patientUniqueId; nothing is returned to the caller.
            QueueableControllers[5].Enqueue(
                () =>
                {
                    PatientClient.AddPatientToUserPatientAccessHistory(patientUniqueId);
                    return;
                },
                false);
        }

        public void InitializeInsurance()
        {
            // The completion callback is empty, so the array read by ReadAllWithCards is
            // discarded.
            QueueableControllers[6].Enqueue(InternalInitializeInsurance, () => { return; });
        }

        private void InternalInitializeInsurance()
        {
            InsuranceDataHandler.ReadAllWithCards();
        }

        /// <summary>
        /// A null patient throws at patient.UniqueId. When no eligibilities apply, the
        /// Notifications array is empty rather than holding a placeholder.
        /// </summary>
        private ShellPatientHeaderNotifications PopulatePatientNotifications(PatientDataContract patient)
        {
            PatientMedsCheckEligibilityDataContract medsCheckEligibilities =
                PatientClient.ReadPatientMedsCheckEligibility(patient.UniqueId);

            List<StringDataContract> notifications = new List<StringDataContract>();

            // The PatientUniqueId check drops a response that belongs to another patient.
            if (medsCheckEligibilities != null &&
                medsCheckEligibilities.PatientUniqueId == patient.UniqueId &&
                medsCheckEligibilities.MedsCheckEligibilities != null &&
                medsCheckEligibilities.MedsCheckEligibilities.Any())
            {
                // A "MedsCheck" heading goes first, followed by one entry per eligibility value;
                // for example, two eligibilities give three notifications.
                notifications.Add(new StringDataContract(
                    GetRessourceFromCulture("MedsCheck", LanguageHelper.CultureConstant.CiEn),
                    GetRessourceFromCulture("MedsCheck", LanguageHelper.CultureConstant.CiFr)));

                notifications.AddRange(medsCheckEligibilities.MedsCheckEligibilities.Select(EnumHelper<MedsCheckEligibility>.GetStringDataContract));
            }

            return new ShellPatientHeaderNotifications
            {
                Patient = patient,
                Notifications = notifications.ToArray(),
            };
        }

        /// <summary>
        /// Reads from PatientSummaryViewModel resources, not from Global like the other resource
        /// helpers in this class.
        /// </summary>
        private static string GetRessourceFromCulture(string ressourceName, CultureInfo ci)
        {
            return PatientSummaryViewModel.ResourceManager.GetString(ressourceName, ci);
        }

        private ShellPatientHeaderClinicalInformations PopulateClinicalInformations(PatientDataContract patient)
        {
            List<StringDataContract> allergies = new List<StringDataContract>();
            List<StringDataContract> intolerances = new List<StringDataContract>();
            List<StringDataContract> otherRelatedProblems = new List<StringDataContract>();

            // A null patient or ClinicalInformation gives a null collection, which takes the else
            // branch with three placeholders and returns ClinicalProblems as null.
            ClinicalProblemsDataContract[] clinicalProblemCollection =
                (patient != null && patient.ClinicalInformation != null) ? patient.ClinicalInformation.ClinicalProblemCollection : null;

            if (clinicalProblemCollection != null && clinicalProblemCollection.Any())
            {
                // Groups problems by item code id; a problem without an item code gets a fresh
                // Guid, so it forms its own group, while every Guid.Empty code shares one group.
                // Example: A, A and one uncoded problem give two keys, A with two items and a
                // random key with one. The lists hold the same objects as the patient's array, so
                // the LocalizedName writes below land on the patient's data.
                Dictionary<Guid, List<ClinicalProblemsDataContract>> itemCodesWithDatabaseId = clinicalProblemCollection.GroupBy(x => (x.ItemCode != null ? x.ItemCode.UniqueId : Guid.NewGuid())).ToList().Select(y => y).ToDictionary(c => c.Key, c => c.ToList());
                if (itemCodesWithDatabaseId.Keys.Any())
                {
                    // Only non-empty ids are sent, deduplicated so each ingredient is requested
                    // once.
                    List<Guid> uniqueIds = clinicalProblemCollection.Where(ci => ci.ItemCode != null && ci.ItemCode.UniqueId != Guid.Empty).Select(cp => cp.ItemCode.UniqueId).Distinct().ToList();

                    IngredientDataContract[] ingredientCollection = null;
                    if (uniqueIds.Any())
                    {
                        ingredientCollection = PharmacyCdmClient.ReadListOfIngredients(new GuidListDataContract { Guids = uniqueIds });
                    }

                    if (ingredientCollection != null)
                    {
                        foreach (IngredientDataContract ingredient in ingredientCollection)
                        {
                            if (ingredient != null)
                            {
                                // Every ingredient returned must carry one of the requested ids;
                                // any other id throws KeyNotFoundException on this lookup.
                                foreach (ClinicalProblemsDataContract cp in itemCodesWithDatabaseId[ingredient.UniqueId])
                                {
                                    // A null ingredient name falls back to the problem's own Name
                                    // for both cultures.
                                    cp.LocalizedName = ingredient.Name ?? new StringDataContract(cp.Name, cp.Name);
                                }
                            }
                        }
                    }

                    // Problems still unnamed (no code, empty code, or no ingredient returned) get
                    // their own Name in both cultures. Every problem needs a LocalizedName because
                    // the groupings below read LocalizedName.Current and would throw on null.
                    foreach (ClinicalProblemsDataContract cp in itemCodesWithDatabaseId.Values.SelectMany(v => v).Where(cp => cp.LocalizedName == null))
                    {
                        cp.LocalizedName = new StringDataContract(cp.Name, cp.Name);
                    }
                }

                IEnumerable<ClinicalProblemsDataContract> clinicalInformationBag = itemCodesWithDatabaseId.Values.SelectMany(v => v);
                // True only for an active NoKnownAllergies item; that marker is then listed first
                // among the allergies.
                bool hasKnownNoAllergyEntry = (patient != null && patient.ClinicalInformation != null) && patient.ClinicalInformation.ClinicalProblemCollection != null && patient.ClinicalInformation.ClinicalProblemCollection.Any(a => a.Status.Equals(ClinicalInformationItemStatus.Active) && a.Type.Equals(ClinicalProblemsType.NoKnownAllergies));

                if (hasKnownNoAllergyEntry)
                {
                    allergies.Add(new StringDataContract(GetNoKnownAllergiesFromCulture(LanguageHelper.CultureConstant.CiEn), GetNoKnownAllergiesFromCulture(LanguageHelper.CultureConstant.CiFr)));
                }

                List<ClinicalProblemsDataContract> activeAllergies = clinicalInformationBag.Where(a => a.Type.Equals(ClinicalProblemsType.Allergy) && a.Status.Equals(ClinicalInformationItemStatus.Active)).OrderByDescending(a => a.Modification).ToList();

                // The "to be determined" text appears only when there is neither the marker nor
                // any active allergy. With the marker and two active allergies the list holds
                // three entries: the marker, then both allergies.
                if (!hasKnownNoAllergyEntry && !activeAllergies.Any())
                {
                    allergies.Add(new StringDataContract(GetToBeDeterminedFromCulture(LanguageHelper.CultureConstant.CiEn), GetToBeDeterminedFromCulture(LanguageHelper.CultureConstant.CiFr)));
                }
                else
                {
                    // GroupBy keeps the order of first appearance, so after the newest-first sort
                    // the most recently modified item of each name is kept, and names stay in
                    // newest-first order.
                    allergies.AddRange(activeAllergies.GroupBy(a => a.LocalizedName.Current).Select(g => g.First().LocalizedName));
                }

                List<ClinicalProblemsDataContract> activeIntolerances = clinicalInformationBag.Where(a => a.Type.Equals(ClinicalProblemsType.Intolerance) && a.Status.Equals(ClinicalInformationItemStatus.Active)).OrderByDescending(a => a.Modification).ToList();

                // With no active intolerances a single "no intolerances" text stands in.
                if (!activeIntolerances.Any())
                {
                    intolerances.Add(new StringDataContract(GetNoIntolerancesFromCulture(LanguageHelper.CultureConstant.CiEn), GetNoIntolerancesFromCulture(LanguageHelper.CultureConstant.CiFr)));
                }
                else
                {
                    intolerances.AddRange(activeIntolerances.GroupBy(i => i.LocalizedName.Current).Select(g => g.First().LocalizedName));
                }

                // Excludes only allergies and the marker, so active intolerances are listed here
                // as well as under intolerances. The query is lazy and is enumerated again by Any
                // and AddRange.
                IEnumerable<ClinicalProblemsDataContract> activeInformation =
                    clinicalInformationBag.Where(a => a.Type != ClinicalProblemsType.Allergy &&
                                                      a.Type != ClinicalProblemsType.NoKnownAllergies &&
                                                      a.Status.Equals(ClinicalInformationItemStatus.Active))
                                          .OrderByDescending(a => a.Modification);

                if (activeInformation.Any())
                {
                    otherRelatedProblems.AddRange(
                        activeInformation.GroupBy(o => o.LocalizedName.Current).Select(g => g.First().LocalizedName));
                }
                else
                {
                    otherRelatedProblems.Add(new StringDataContract(GetNoOtherRelatedProblemFromCulture(LanguageHelper.CultureConstant.CiEn), GetNoOtherRelatedProblemFromCulture(LanguageHelper.CultureConstant.CiFr)));
                }
            }
            else
            {
                allergies.Add(new StringDataContract(GetToBeDeterminedFromCulture(LanguageHelper.CultureConstant.CiEn), GetToBeDeterminedFromCulture(LanguageHelper.CultureConstant.CiFr)));
                intolerances.Add(new StringDataContract(GetNoIntolerancesFromCulture(LanguageHelper.CultureConstant.CiEn), GetNoIntolerancesFromCulture(LanguageHelper.CultureConstant.CiFr)));
                otherRelatedProblems.Add(new StringDataContract(GetNoOtherRelatedProblemFromCulture(LanguageHelper.CultureConstant.CiEn), GetNoOtherRelatedProblemFromCulture(LanguageHelper.CultureConstant.CiFr)));
            }

            // ClinicalProblems is the patient's original array, whose items now carry
            // LocalizedName.
            return new ShellPatientHeaderClinicalInformations
                {
                    Patient = patient,
                    Allergies = allergies.ToArray(),
                    Intolerances = intolerances.ToArray(),
                    OtherRelatedProblems = otherRelatedProblems.ToArray(),
                    ClinicalProblems = clinicalProblemCollection
                };
        }

        private static string GetNoIntolerancesFromCulture(CultureInfo ci)
        {
            return Global.ResourceManager.GetString("NoIntolerances", ci);
        }

        private static string GetNoKnownAllergiesFromCulture(CultureInfo ci)
        {
            return Global.ResourceManager.GetString("NoKnownAllergies", ci);
        }

        private static string GetToBeDeterminedFromCulture(CultureInfo ci)
        {
            return Global.ResourceManager.GetString("ToBeDetermined", ci);
        }

        private static string GetNoOtherRelatedProblemFromCulture(CultureInfo ci)
        {
            return Global.ResourceManager.GetString("NoOtherRelatedProblem", ci);
        }

        private static IEnumerable<PharmacyDispensingOptionDataContract> ExcludeServiceDispensingOptions(IEnumerable<PharmacyDispensingOptionDataContract> pharmacyDispensingOptionCollection)
        {
            // Removes options of type Service and keeps all others.
            return pharmacyDispensingOptionCollection.Where(pdo => pdo.Type != DispensingOptionType.Service);
        }

        /// <summary>
        /// A null patient throws on the first property read. Service-type dispensing options are
        /// kept only when the patient has at least one compliance pack; otherwise they are filtered
        /// out.
        /// </summary>
        private ShellPatientHeaderDispensingOptions PopulateDispensingOptions(PatientDataContract patient)
        {
            var dipensingOptions = new List<StringDataContract>();
            List<ClinicalInformationItemDataContract> dispensingOptionCollection = new List<ClinicalInformationItemDataContract>();

            if (patient.PharmacyCompliancePackCollection != null)
            {
                dispensingOptionCollection.AddRange(patient.PharmacyCompliancePackCollection);
            }

            if (patient.PharmacyDispensingOptionCollection != null)
            {
                if (patient.PharmacyCompliancePackCollection != null &&
                    patient.PharmacyCompliancePackCollection.Any())
                {
                    dispensingOptionCollection.AddRange(patient.PharmacyDispensingOptionCollection);
                }
                else
                {
                    dispensingOptionCollection.AddRange(ExcludeServiceDispensingOptions(patient.PharmacyDispensingOptionCollection));
                }
            }

            if (dispensingOptionCollection.Any())
            {
                // Items without an item code or with an empty id are left out of the map. If every
                // item lacks a code, the map is empty and the "no dispensing option" text is shown
                // even though the patient has items.
                Dictionary<Guid, string> itemCodes =
                    GetItemCodes(dispensingOptionCollection);

                List<Guid> itemKeys = itemCodes.Keys.ToList();

                if (itemKeys.Any())
                {
                    // Hardcoded compliance packs whose ids were requested come first, then the
                    // remote results in the order the service returns them. All keys are sent to
                    // the service, including those already matched here.
                    List<DispensingOptionDataContract> dispensingOptions =
                        HardcodedCollections.GetCompliancePacks()
                              .Where(cp => itemKeys.Contains(cp.UniqueId)).Cast<DispensingOptionDataContract>().ToList();

                    var remoteCollection =
                        PharmacyCdmClient.ReadListOfDispensingOptions(new GuidListDataContract { Guids = itemKeys });

                    if (remoteCollection != null)
                    {
                        dispensingOptions.AddRange(remoteCollection);
                    }

                    foreach (DispensingOptionDataContract item in dispensingOptions)
                    {
                        if (item != null)
                        {
                            // A null name falls back to the patient item's Name via the
                            // one-argument StringDataContract. This lookup requires every returned
                            // id to be one of the requested keys, which holds for the hardcoded
                            // matches because of the filter above.
                            dipensingOptions.Add(
                                item.Name ?? new StringDataContract(itemCodes[item.UniqueId]));
                        }
                    }
                }
                else
                {
                    dipensingOptions.Add(
                        new StringDataContract(
                            GetNoDispensingOptionFromCulture(LanguageHelper.CultureConstant.CiEn),
                            GetNoDispensingOptionFromCulture(LanguageHelper.CultureConstant.CiFr)));
                }
            }
            else
            {
                dipensingOptions.Add(
                    new StringDataContract(
                        GetNoDispensingOptionFromCulture(LanguageHelper.CultureConstant.CiEn),
                        GetNoDispensingOptionFromCulture(LanguageHelper.CultureConstant.CiFr)));
            }

            return new ShellPatientHeaderDispensingOptions
            {
                Patient = patient,
                DispensingOptions = dipensingOptions.ToArray()
            };
        }

        private static string GetNoDispensingOptionFromCulture(CultureInfo ci)
        {
            return Global.ResourceManager.GetString("NoDispensingOption", ci);
        }

        /// <summary>
        /// Maps item code id to the patient item's Name, skipping null codes and Guid.Empty. For
        /// duplicate ids the later item overwrites the earlier, so the last name wins; the medical
        /// condition builder keeps the first instead.
        /// </summary>
        private Dictionary<Guid, string> GetItemCodes(IEnumerable<ClinicalInformationItemDataContract> clinicalInfos)
        {
            var itemCodesWithDatabaseId = new Dictionary<Guid, string>();

            foreach (ClinicalInformationItemDataContract clinicalInfo in clinicalInfos)
            {
                if (clinicalInfo.ItemCode != null)
                {
                    if (!clinicalInfo.ItemCode.UniqueId.Equals(Guid.Empty))
                    {
                        itemCodesWithDatabaseId[clinicalInfo.ItemCode.UniqueId] = clinicalInfo.Name;
                    }
                }
            }

            return itemCodesWithDatabaseId;
        }

        /// <summary>
        /// Only active conditions are listed. Coded conditions are named from the CDM service and
        /// uncoded ones from their own Name. With no collection, an empty one, or no active items,
        /// the single "NoCondLifest" text is shown.
        /// </summary>
        private ShellPatientHeaderMedicalConditions PopulateMedicalConditions(PatientDataContract patient)
        {
            List<StringDataContract> conditions = new List<StringDataContract>();

            MedicalConditionDataContract[] medicalConditionCollection =
                (patient != null && patient.ClinicalInformation != null) ? patient.ClinicalInformation.MedicalConditionCollection : null;

            if (medicalConditionCollection != null && medicalConditionCollection.Length != 0)
            {
                List<MedicalConditionDataContract> activeMedicalConditions =
                    medicalConditionCollection.Where(i => i.Status.Equals(ClinicalInformationItemStatus.Active)).ToList();

                if (activeMedicalConditions.Any())
                {
                    // GroupBy with First keeps the first name per id. Conditions without a code or
                    // with an empty id are left out of the remote lookup.
                    Dictionary<Guid, string> itemCodes = activeMedicalConditions.Where(
                        a =>
                        a.ItemCode != null &&
                        a.ItemCode.UniqueId != Guid.Empty).GroupBy(a => a.ItemCode.UniqueId)
                                                            .ToDictionary(g => g.Key,
                                                                          g => g.First().Name);

                    if (itemCodes.Keys.Any())
                    {
                        CdmMedicalConditionDataContract[] remoteConditions =
                            PharmacyCdmClient.ReadListOfMedicalConditions(new GuidListDataContract
                                {
                                    Guids = itemCodes.Keys.ToList()
                                });

                        if (remoteConditions != null)
                        {
                            // Remote names go first, in service order. A null remote name falls
                            // back to the patient's Name for that id, which requires the service
                            // to return only requested ids; any other id throws
                            // KeyNotFoundException.
                            conditions.AddRange(
                                remoteConditions.Where(
                                    condition => condition != null)
                                                .Select(
                                                    condition =>
                                                    condition.Name ?? new StringDataContract(itemCodes[condition.UniqueId])));

                            // Copies the remote name onto each coded active condition; the first
                            // non-null match by id is used. A coded condition that the service
                            // does not return is not listed in conditions at all.
                            foreach (MedicalConditionDataContract activeMedicalCondition in activeMedicalConditions)
                            {
                                if (activeMedicalCondition.ItemCode != null &&
                                    activeMedicalCondition.ItemCode.UniqueId != Guid.Empty)
                                {
                                    CdmMedicalConditionDataContract remoteCondition =
                                        remoteConditions.FirstOrDefault(
                                            i =>
                                            i != null &&
                                            i.UniqueId ==
                                            activeMedicalCondition.ItemCode.UniqueId);

                                    if (remoteCondition != null)
                                    {
                                        activeMedicalCondition.LocalizedName = remoteCondition.Name;
                                    }
                                }
                            }
                        }
                    }

                    // Uncoded conditions are appended after the remote names, using the
                    // one-argument StringDataContract built from their own Name.
                    conditions.AddRange(activeMedicalConditions.Where(mc => mc.ItemCode == null || mc.ItemCode.UniqueId.Equals(Guid.Empty)).Select(mc => new StringDataContract(mc.Name)));

                    // Fills LocalizedName for any active condition that still lacks one: uncoded
                    // items, coded items not returned, or all items when the lookup was skipped or
                    // came back null.
                    foreach (MedicalConditionDataContract activeMedicalCondition in activeMedicalConditions)
                    {
                        if (activeMedicalCondition.LocalizedName == null)
                        {
                            activeMedicalCondition.LocalizedName = new StringDataContract(activeMedicalCondition.Name);
                        }
                    }

                }
                else
                {
                    conditions.Add(new StringDataContract(GetNoCondLifestFromCulture(LanguageHelper.CultureConstant.CiEn), GetNoCondLifestFromCulture(LanguageHelper.CultureConstant.CiFr)));
                }
            }
            else
            {
                conditions.Add(new StringDataContract(GetNoCondLifestFromCulture(LanguageHelper.CultureConstant.CiEn), GetNoCondLifestFromCulture(LanguageHelper.CultureConstant.CiFr)));
            }

            // MedicationConditionDataContracts is the full original array, inactive items
            // included, and is null when the patient or ClinicalInformation is null.
            return new ShellPatientHeaderMedicalConditions
            {
                Patient = patient,
                MedicalConditions = conditions.ToArray(),
                MedicationConditionDataContracts = medicalConditionCollection
            };
        }

        private static string GetNoCondLifestFromCulture(CultureInfo ci)
        {
            return Global.ResourceManager.GetString("NoCondLifest", ci);
        }

        /// <summary>
        /// Reads every insurance with its cards on each call. Each patient card goes to the first
        /// insurance holding a card with the same UniqueId; an active card's insurance name goes to
        /// Active, any other status to Deactivated, and a card with no matching insurance is
        /// dropped. Example: two active matched cards and one unmatched card give Active with two
        /// names and an empty Deactivated.
        /// </summary>
        private ShellPatientHeaderInsurances PopulateInsurances(PatientDataContract patient)
        {
            InsuranceDataContract[] availableInsurances = InsuranceDataHandler.ReadAllWithCards();
            var active = new List<StringDataContract>();
            var deactivated = new List<StringDataContract>();

            PatientCardDataContract[] patientInsuranceCards = patient.PatientCardCollection;

            // The "no known insurance" text appears only when the patient has no cards. When cards
            // exist but none match, both arrays are empty.
            if (patientInsuranceCards != null && patientInsuranceCards.Any())
            {
                foreach (PatientCardDataContract patientInsuranceCard in patientInsuranceCards)
                {
                    InsuranceDataContract linkedInsurance = availableInsurances.FirstOrDefault(i => i.Cards.Any(c => c.UniqueId.Equals(patientInsuranceCard.Card.UniqueId)));

                    if (linkedInsurance != null)
                    {
                        if (patientInsuranceCard.Status == TypeState.Active)
                        {
                            active.Add(linkedInsurance.Name);
                        }
                        else
                        {
                            deactivated.Add(linkedInsurance.Name);
                        }
                    }
                }
            }
            else
            {
                active.Add(new StringDataContract(GetNoKnownInsuranceFromCulture(LanguageHelper.CultureConstant.CiEn), GetNoKnownInsuranceFromCulture(LanguageHelper.CultureConstant.CiFr)));
            }

            return new ShellPatientHeaderInsurances { Patient = patient, Active = active.ToArray(), Deactivated = deactivated.ToArray()};
        }

        /// <summary>
        /// The resource is read for the requested culture without changing Global.Culture, so
        /// other threads reading Global are not affected.
        /// </summary>
        private static string GetNoKnownInsuranceFromCulture(CultureInfo ci)
        {
            // nameof turns into the key "NoKnownInsurance" at compile time, so renaming the
            // generated resource property keeps this key in step.
            string value = Pharmacy.Presentation.Module.Patient.Resources.Global.ResourceManager.GetString(nameof(Pharmacy.Presentation.Module.Patient.Resources.Global.NoKnownInsurance), ci);

            return value;
        }
    }
}
