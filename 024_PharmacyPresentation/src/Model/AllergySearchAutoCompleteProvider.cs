/*
 * Supplies suggestions for an allergy tokenized text box by searching allergens through the
 * patient controller and turning each selected suggestion into the value handed back to the box.
 * QueryDataSourceAsync builds search criteria, limited to the ingredient types of the active
 * province, and sends the results to SearchCallback. SearchCallback puts the typed text first as a
 * manual entry, followed by the catalogue hits. For the Canada-wide province, each "no known"
 * ingredient type is dropped when the active patient's DIS profile or clinical information records
 * a conflicting problem. SelectedItemAsync then resolves the chosen item by its result type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Infrastructure.Common.Extension;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.WPF.TokenizedTextBox.Implementation;
using Unity;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Controller.Params;
using Pharmacy.Presentation.DIS;
using Pharmacy.Presentation.Helpers;

namespace Pharmacy.Presentation.Model
{
    public class AllergySearchAutoCompleteProvider : ITokenSearchProvider
    {
        /// <summary>
        /// Compared against an ingredient's AllergenType.UniqueId to tell drug allergens from
        /// environmental ones when deciding which "no known" types are offered.
        /// </summary>
        private const string AllergenTypeDrugGuid = "ADB06CF8-5114-486A-AEFF-AF22CA91A76C";
        private const string AllergenTypeEnvironementalGuid = "6CD105AB-E4AA-4055-8980-5D72B141F140";

        private IPatientController PatientController
        {
            get
            {
                return _patientController.Value;
            }
        }


        private IApplicationContext ApplicationContext
        {
            get
            {
                return _applicationContext.Value;
            }
        }

        /// <summary>
        /// Collaborators are wrapped in Lazy so each one is resolved on first use rather than when
        /// the provider is built.
        /// </summary>
        private readonly Lazy<IPatientController> _patientController;
        private readonly Lazy<IApplicationContext> _applicationContext;
        private readonly Lazy<IDisDataHandler> _disDataHandler;

        private IDisDataHandler DisDataHandler
        {
            get { return _disDataHandler.Value; }
        }

        /// <summary>
        /// The container is fetched from the service locator at once, but each service is resolved
        /// from it only when its property is first read.
        /// </summary>
        public AllergySearchAutoCompleteProvider()
        {
            var container = global::CommonServiceLocator.ServiceLocator.Current.GetInstance<IUnityContainer>();
            _patientController = new Lazy<IPatientController>(()=> container.Resolve<IPatientController>());
            _applicationContext = new Lazy<IApplicationContext>(()=> container.Resolve<IApplicationContext>());
            _disDataHandler = new Lazy<IDisDataHandler>(()=> container.Resolve<IDisDataHandler>());

        }

        /// <summary>
        /// Takes factories instead of instances; each factory runs at most once, on first access to
        /// its property.
        /// </summary>
        public AllergySearchAutoCompleteProvider(Func<IPatientController> patientControllerFactory, Func<IApplicationContext> applicationContextFactory, Func<IDisDataHandler> disDataHandlerFactory)
        {
            _patientController = new Lazy<IPatientController>(patientControllerFactory);
            _applicationContext = new Lazy<IApplicationContext>(applicationContextFactory);
            _disDataHandler = new Lazy<IDisDataHandler>(disDataHandlerFactory);
        }

        /// <summary>
        /// The search asks for 20 results, active products only, with ingredient types from the
        /// active province. The results come back through SearchCallback together with the original
        /// filter text and callback.
        /// </summary>
        public void QueryDataSourceAsync(string filter, Action<IEnumerable<object>> callback)
        {

            var filteredByProvinceIngredientType =
                GetProvinceSupportedIngredientTypes(ApplicationContext.ActiveProvince);

            var allergenSearchCriteria = new AllAllergenSearchCriteriaDataContract
            {
                AllergenSearchCriteria = new AllergenSearchCriteriaDataContract()
                {
                    Keywords = filter,
                    PageSize = 20,
                    FilterByIngredientType = filteredByProvinceIngredientType,
                    FilterProductsByActive = true
                }
            };

            PatientController.SearchAllergen(allergenSearchCriteria, (allergenSearchResult) => SearchCallback(allergenSearchResult, filter, callback), false);
        }

        /// <summary>
        /// Outside Canada-wide, the province's applicable types are returned unchanged. For
        /// Canada-wide, each of the four "no known" types is kept only if the active patient has no
        /// conflicting problem. Each check fetches the DIS profile again, so one query can make up
        /// to four profile calls.
        /// </summary>
        private EnumIngredientType[] GetProvinceSupportedIngredientTypes(EnumCanadaProvince province)
        {
            var ingredientTypes = HardcodedCollections.GetApplicableIngredientTypes(province).ToList();
            if (province == EnumCanadaProvince.CanadaWide)
            {
                if (!CanPatientSelectNoKnownAllergyFor(EnumIngredientType.NoKnownDrugAllergies))
                {
                    ingredientTypes.Remove(EnumIngredientType.NoKnownDrugAllergies);
                }
                if (!CanPatientSelectNoKnownAllergyFor(EnumIngredientType.MD))
                {
                    ingredientTypes.Remove(EnumIngredientType.MD);
                }
                if (!CanPatientSelectNoKnownAllergyFor(EnumIngredientType.AE))
                {
                    ingredientTypes.Remove(EnumIngredientType.AE);
                }
                if (!CanPatientSelectNoKnownAllergyFor(EnumIngredientType.ME))
                {
                    ingredientTypes.Remove(EnumIngredientType.ME);
                }
            }
            return ingredientTypes.ToArray();
        }

        /// <summary>
        /// Index 0 always holds a manual entry carrying the raw search text, so the user can keep
        /// free text even when the catalogue finds nothing.
        /// </summary>
        public void SearchCallback(AllAllergenSearchResultDataContract result, string searchString, Action<IEnumerable<object>> callback)
        {
            var isSearchStringMatching = false;
            var searchResult = new List<AllergenSearchResultDataContract>
            {
                new AllergenSearchResultDataContract()
                {
                    Type = EnumAllergenSearchResultType.Manual,
                    Name = searchString
                }
            };
            var searchResultAllergens = result.Allergens.Results;
            if (searchResultAllergens != null && searchResultAllergens.Any())
            {
                // Catalogue hits whose source is the DPD product and company combination become
                // ActiveIngredient results. All other hits become Standard results, which
                // SelectedItemAsync expands through the controller.
                searchResult.AddRange(searchResultAllergens.Select(p => new AllergenSearchResultDataContract()
                {
                    Id = p.Detail.Id,
                    UniqueId = p.Detail.UniqueId,
                    Type = p.Detail.Source == AllergenSource.DpdCatalogueProductCompanyCombination
                        ? EnumAllergenSearchResultType.ActiveIngredient
                        : EnumAllergenSearchResultType.Standard,
                    Form = p.Detail.Form,
                    ProductIdentifier = p.Detail.ProductIdentifier,
                    Name = p.Detail.Name,
                    Strength = p.Detail.Strength,
                    LinkToAdvisorTherapeutic = true
                }));
                // Only the first hit is compared, after RemoveAccents and Trim on both sides and
                // ignoring case. For example, typing "penicilline " with a first hit of
                // "Pénicilline" counts as a match.
                if (searchResultAllergens.Any()
                    && searchResultAllergens[0].Detail.Name.RemoveAccents().Trim()
                        .Equals(searchString.RemoveAccents().Trim(), StringComparison.InvariantCultureIgnoreCase))
                    isSearchStringMatching = true;
            }
            // When the first hit already equals the typed text, the manual entry at index 0 is
            // removed, so the same name does not appear twice.
            if (isSearchStringMatching)
                searchResult.RemoveAt(0);
            callback(searchResult.Any() ? searchResult : null);
        }

        /// <summary>
        /// With no active patient this returns true. Otherwise the one-year DIS profile is checked
        /// first and then the patient's own clinical problems, and any conflict in either source
        /// returns false.
        /// </summary>
        private bool CanPatientSelectNoKnownAllergyFor(EnumIngredientType noKnownIngredientType)
        {
            if (ApplicationContext.ActivePatient != null)
            {
                var disProfile = DisDataHandler.GetPatientProfile(ApplicationContext.ActivePatient.ToDataContractBase(), EnumDISPeriod.OneYear);
                if (disProfile != null)
                {
                    //DIS Profile validation
                    if (!CanPatientSelectNoKnownIngredientsWithProblemsFor(noKnownIngredientType, disProfile.ClinicalProblems))
                        return false;
                }
                var patientClinicalInformation = ApplicationContext.ActivePatient.ClinicalInformation;
                if (patientClinicalInformation != null)
                {
                    //Patient's clinical information validation
                    if (!CanPatientSelectNoKnownIngredientsWithProblemsFor(noKnownIngredientType, patientClinicalInformation.ClinicalProblemCollection))
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// A null problem collection allows the selection. For a coded problem, the ingredient is
        /// read by UniqueId, and the problem is skipped unless the ingredient's type is Drug,
        /// Products or Medicament. The ingredient's allergen type and the problem type then decide
        /// the result.
        /// </summary>
        private bool CanPatientSelectNoKnownIngredientsWithProblemsFor(EnumIngredientType noKnownIngredientType, IEnumerable<ClinicalProblemsDataContract> clinicalProblems)
        {
            if (clinicalProblems != null)
                foreach (var problem in clinicalProblems)
                {
                    if (problem.ItemCode != null && !problem.ItemCode.UniqueId.Equals(Guid.Empty))
                    {
                        //Problem with advisor code
                        var ingredient = PatientController.ReadIngredient(problem.ItemCode.UniqueId);
                        if (ingredient == null || !(ingredient.IngredientType == EnumIngredientType.Drug || ingredient.IngredientType == EnumIngredientType.Products || ingredient.IngredientType == EnumIngredientType.Medicament))
                        {
                            continue;
                        }
                        // MD is blocked by an Allergy problem on a drug allergen.
                        // NoKnownDrugAllergies is blocked by a non-medication allergy or adverse
                        // event on a drug allergen.
                        if (noKnownIngredientType == EnumIngredientType.MD && ingredient.AllergenType.UniqueId == Guid.Parse(AllergenTypeDrugGuid) && problem.Type == ClinicalProblemsType.Allergy)
                        {
                            return false;
                        }
                        if ((noKnownIngredientType == EnumIngredientType.NoKnownDrugAllergies && ingredient.AllergenType.UniqueId == Guid.Parse(AllergenTypeDrugGuid)) && (problem.Type == ClinicalProblemsType.NonMedicationAllergy || problem.Type == ClinicalProblemsType.NonMedicationAdverseEvent))
                        {
                            return false;
                        }
                        // ME and AE mirror the drug rules for environmental allergens: Allergy
                        // blocks ME, while non-medication allergy or adverse event blocks AE.
                        if (noKnownIngredientType == EnumIngredientType.ME && ingredient.AllergenType.UniqueId == Guid.Parse(AllergenTypeEnvironementalGuid) && problem.Type == ClinicalProblemsType.Allergy)
                        {
                            return false;
                        }
                        if (noKnownIngredientType == EnumIngredientType.AE && ingredient.AllergenType.UniqueId == Guid.Parse(AllergenTypeEnvironementalGuid) && (problem.Type == ClinicalProblemsType.NonMedicationAllergy || problem.Type == ClinicalProblemsType.NonMedicationAdverseEvent))
                        {
                            return false;
                        }
                    }
                    else //Problem with "free text"
                    {
                        // Free-text problems can block only AE and ME. They never block MD or
                        // NoKnownDrugAllergies, because no allergen type is known to check.
                        if (problem.Type == ClinicalProblemsType.NonMedicationAllergy || problem.Type == ClinicalProblemsType.NonMedicationAdverseEvent)
                        {
                            if (noKnownIngredientType == EnumIngredientType.AE)
                            {
                                return false;
                            }
                        }
                        if (problem.Type == ClinicalProblemsType.Allergy && noKnownIngredientType == EnumIngredientType.ME)
                        {
                            return false;
                        }
                    }
                }
            return true;
        }

        /// <summary>
        /// Items of any other class, and result types not handled below, return without invoking
        /// the callback.
        /// </summary>
        public void SelectedItemAsync(object selectedItem, Action<IEnumerable<object>> callback)
        {
            var allergenSearchResult = selectedItem as AllergenSearchResultDataContract;
            if (allergenSearchResult == null) return;
            switch (allergenSearchResult.Type)
            {
                case EnumAllergenSearchResultType.Standard:
                    // Standard results are expanded asynchronously. The callback travels inside
                    // the parameter object and is invoked later by
                    // ExtractAllergenCollectionFromMedication.
                    PatientController
                        .ExtractAllergenCollectionFromMedication(new ExtractAllergenCollectionFromMedicationParam
                        {
                            AllergenUniqueId = allergenSearchResult.UniqueId,
                            Callback = callback
                        }, ExtractAllergenCollectionFromMedication);
                    break;
                // ActiveIngredient results are handed back as the search item itself.
                case EnumAllergenSearchResultType.ActiveIngredient:
                    callback(new ObservableConcurrentCollection<object>
                        {ExtractAllergenFromSearch(allergenSearchResult)});
                    break;
                // Manual results are returned as their text only, as a string collection.
                case EnumAllergenSearchResultType.Manual:
                    callback(new ObservableConcurrentCollection<string>
                        { (selectedItem as AllergenSearchResultDataContract).Name});
                    break;
            }
        }

        private static void ExtractAllergenCollectionFromMedication(ExtractAllergenCollectionFromMedicationResult result)
        {
            //Return the extracted result to the callback action.
            result.Param.Callback(result.Result);
        }

        /// <summary>
        /// Returns the search item unchanged.
        /// </summary>
        private static object ExtractAllergenFromSearch(AllergenSearchResultDataContract allergen)
        {
            return allergen;
        }
    }
}
