using Infrastructure.Common.Extension;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Enum;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.DIS;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.Module.Patient.Resources;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Resources;
using Infrastructure.WPF.TokenizedTextBox.Implementation;
using CommonServiceLocator;
using Unity;
using System;
using System.Collections.Generic;
using System.Linq;
using Pharmacy.Presentation.Container.Interface.Patient;

namespace Pharmacy.Presentation.Module.Patient.Provider
{
	/// <summary>
	/// Fournit l'auto-complétion pour le champ de recherche d'allergies du patient.
	/// </summary>
	public class AllergySearchAutoCompleteProvider : IAllergySearchAutoCompleteProvider
	{
		#region Constants

		/// <summary>
		/// Allergen type ids compared against an ingredient's AllergenType in the no-known checks;
		/// parsed on each comparison.
		/// </summary>
		private const string AllergenTypeDrugGuid = "ADB06CF8-5114-486A-AEFF-AF22CA91A76C";
		private const string AllergenTypeEnvironementalGuid = "6CD105AB-E4AA-4055-8980-5D72B141F140";

		#endregion

		#region Fields

		/// <summary>
		/// Dependencies are resolved lazily, so nothing is resolved until a search or selection
		/// first needs it.
		/// </summary>
		private readonly System.Lazy<IPatientModuleController> _patientController;
		private readonly System.Lazy<IApplicationContext> _applicationContext;
		private readonly System.Lazy<IDisDataHandler> _disDataHandler;

		#endregion

		#region Properties

		/// <summary>
		/// Obtient le module controlleur pour l'affichage des patients.
		/// </summary>
		private IPatientModuleController PatientModuleController
		{
			get { return _patientController.Value; }
		}

		/// <summary>
		/// Obtient le contexte de l'application.
		/// </summary>
		private IApplicationContext ApplicationContext
		{
			get { return _applicationContext.Value; }

		}

		private IDisDataHandler DisDataHandler
		{
			get { return _disDataHandler.Value; }
		}

		#endregion

		#region Ctor

		/// <summary>
		/// Resolves dependencies from the Unity container obtained through the service locator when
		/// they are first used.
		/// </summary>
		public AllergySearchAutoCompleteProvider()
		{
			var container = ServiceLocator.Current.GetInstance<IUnityContainer>();

			_patientController = new Lazy<IPatientModuleController>(() => container.Resolve<IPatientModuleController>());
			_applicationContext = new Lazy<IApplicationContext>(() => container.Resolve<IApplicationContext>());
			_disDataHandler = new Lazy<IDisDataHandler>(() => container.Resolve<IDisDataHandler>());
		}

		/// <summary>
		/// Takes factories instead of the container, so callers can supply their own
		/// implementations; each factory runs at most once.
		/// </summary>
		public AllergySearchAutoCompleteProvider(
			Func<IPatientModuleController> patientControllerFactory,
			Func<IApplicationContext> applicationContextFactory,
			Func<IDisDataHandler> disDataHandlerFactory)
		{
			_patientController = new Lazy<IPatientModuleController>(patientControllerFactory);
			_applicationContext = new Lazy<IApplicationContext>(applicationContextFactory);
			_disDataHandler = new Lazy<IDisDataHandler>(disDataHandlerFactory);
		}

		#endregion

		#region Search

		/// <summary>
		/// Query the datasource based on the specified filter.
		/// </summary>
		/// <param name="filter">Filter to be used to query the provider.</param>
		/// <param name="callback">Callback</param>
		public void QueryDataSourceAsync(string filter, Action<IEnumerable<object>> callback)
		{
			// The allowed ingredient types depend on the active province and, in AB, on the active
			// patient's clinical problems.
			var supportedIngredientTypes = GetProvinceSupportedIngredientTypes(ApplicationContext.ActiveProvince);

			//Faire une recherche de allergène avec filter
			AllAllergenSearchCriteriaDataContract allSearchCriteria = new AllAllergenSearchCriteriaDataContract
			{
				AllergenSearchCriteria = new AllergenSearchCriteriaDataContract
				{
					Keywords = filter,
					PageSize = 20,
					FilterByIngredientType = supportedIngredientTypes,
					FilterProductsByActive = true,
				},
				PersonalAllergenSearchCriteria = new PersonalAllergenSearchCriteriaDataContract
				{
					Keywords = filter,
				}
			};

			// Results arrive through SearchCallback, which receives the original filter so it can
			// be offered as free text.
			PatientModuleController.SearchAllergen(allSearchCriteria, allergenSearchResult => SearchCallback(allergenSearchResult, filter, callback), false);
		}

		/// <summary>
		/// En fonction de la province associée à la pharmacie active, retourne les catégories d'allergène valide.
		/// </summary>
		/// <param name="province"></param>
		/// <returns></returns>
		private EnumIngredientType[] GetProvinceSupportedIngredientTypes(EnumCanadaProvince province)
		{
			// The AB list is mutable so categories the patient cannot mark as no known allergy can
			// be removed from it.
			List<EnumIngredientType> ingredientTypes;
			switch (province)
			{
				case EnumCanadaProvince.Alberta:
					ingredientTypes = new List<EnumIngredientType> 
						{ 
							EnumIngredientType.DrugIngredient, 
							EnumIngredientType.Food, 
							EnumIngredientType.Vaccin, 
							EnumIngredientType.OtherMedication, 
							EnumIngredientType.Environemental, 
							EnumIngredientType.Chemical, 
							EnumIngredientType.Contrast,
						};

					// Each removal below depends on the patient's recorded problems; for example,
					// a drug-type allergy leaves OtherMedication out of the search.
					if (!CanPatientSelectNoKnownAllergyFor(EnumIngredientType.Vaccin))
					{
						ingredientTypes.Remove(EnumIngredientType.Vaccin);
					}
					if (!CanPatientSelectNoKnownAllergyFor(EnumIngredientType.OtherMedication))
					{
						ingredientTypes.Remove(EnumIngredientType.OtherMedication);
					}
					if (!CanPatientSelectNoKnownAllergyFor(EnumIngredientType.Food))
					{
						ingredientTypes.Remove(EnumIngredientType.Food);
					}
					if (!CanPatientSelectNoKnownAllergyFor(EnumIngredientType.Environemental))
					{
						ingredientTypes.Remove(EnumIngredientType.Environemental);
					}
					break;
				// These provinces search drug ingredients only.
				case EnumCanadaProvince.NewfoundlandAndLabrador:
				case EnumCanadaProvince.Ontario:
				case EnumCanadaProvince.Quebec:
					ingredientTypes = new List<EnumIngredientType> { EnumIngredientType.DrugIngredient};
					break;
				// Every other province searches drug, chemical and contrast ingredients.
				default:
					ingredientTypes = new List<EnumIngredientType> { EnumIngredientType.DrugIngredient, EnumIngredientType.Chemical, EnumIngredientType.Contrast };
					break;
			}

			return ingredientTypes.ToArray();
		}


		/// <summary>
		/// Builds the suggestion list: the typed text as free text first, then drug-database
		/// results, then personal allergens.
		/// </summary>
		public void SearchCallback(AllAllergenSearchResultDataContract result, string searchString, Action<IEnumerable<object>> callback)
		{
			var hasExactMatch = false;

			//Add the Search string as free text (entry 0)
			List<AllergenSearchResultDataContract> allergens;
			// Entry 0 is the typed text as free text; it is dropped later if either source returns
			// an exact match.
			allergens = new List<AllergenSearchResultDataContract>
			{
				new AllergenSearchResultDataContract
				{
					Type = EnumAllergenSearchResultType.PersonalAllergen,
					Name = searchString
				}
			};

			//Result from CDM
			var allergensResult = result.Allergens.Results;
			// A null or empty drug-database result adds nothing and cannot set an exact match.
			if (allergensResult != null && allergensResult.Any())
			{
				//Add the CDM results (type = medication ingredient)
				allergens.AddRange(allergensResult.Select(p => new AllergenSearchResultDataContract
				{
					Id = p.Detail.Id,
					UniqueId = p.Detail.UniqueId,
					Type = (p.Detail.Source == AllergenSource.Ingredient ? EnumAllergenSearchResultType.Allergen : EnumAllergenSearchResultType.Medication),
					Form = p.Detail.Form,
					ProductIdentifier = p.Detail.ProductIdentifier,
					Name = p.Detail.Name,
					Strength = p.Detail.Strength,
					LinkToAdvisorTherapeutic = true
				}));

				// Determine if there is an exact match (we check only the fist element)
				if (allergensResult.Any() && allergensResult[0].Detail.Name.RemoveAccents().Trim().Equals(searchString.RemoveAccents().Trim(), StringComparison.InvariantCultureIgnoreCase))
				{
					hasExactMatch = true;
				}
			}

			//Result from Personnal allergens
			var personnalAllergensResult = result.PersonalAllergens.Results;
			if (personnalAllergensResult != null && personnalAllergensResult.Any())
			{
				//Add the DB results (type = free text freeText)
				allergens.AddRange(personnalAllergensResult.Select(a => new AllergenSearchResultDataContract
				{
					Type = EnumAllergenSearchResultType.PersonalAllergen,
					Name = a.Detail.Allergens,
					LinkToAdvisorTherapeutic = false
				}));

				// Only the first personal allergen is compared, ignoring accents, case and
				// surrounding spaces; "Pénicilline " matches "penicilline".
				if (personnalAllergensResult[0].Detail.Allergens.RemoveAccents().Trim().Equals(searchString.RemoveAccents().Trim(), StringComparison.InvariantCultureIgnoreCase))
				{
					hasExactMatch = true;
				}
			}

			// Either source's first result can set the match, so the free-text entry is removed at
			// most once.
			if (hasExactMatch) // If there is an exact match, then we remove the first element (search keyword)
			{
				allergens.RemoveAt(0);
			}

			// The list always starts with the free-text entry, and an exact match requires another
			// entry, so this never passes null in practice.
			callback.Invoke(allergens.Any() ? allergens : null);
		}

		/// <summary>
		/// En fonction des allergènes déjà présent dans le DIS ou dans la pharmacie product, valider si
		/// le patient peut sélectionner "patient no known allergies" en fonction de son type d'allergène.
		/// Parce qu'il n'a aucune allergies pour ce type spécifique.
		/// </summary>
		/// <param name="noKnownIngredientType">Le type d'allergène No Known</param>
		/// <returns>true si le patient peut accepter no known pour le type spécifique.</returns>
		private bool CanPatientSelectNoKnownAllergyFor(EnumIngredientType noKnownIngredientType)
		{
			if (ApplicationContext.ActivePatient != null)
			{
				//Vérifier si le patient est dans le DIS et si les allergies qui s'y trouve ne sont pas no known et ne sont pas suffisant pour accepter une nne.
				var disProfile = DisDataHandler.GetPatientProfile(ApplicationContext.ActivePatient.ToDataContractBase(), 0);
				if (disProfile != null)
				{
					if (!CanPatientSelectNoKnownIngredientsWithProblemsFor(noKnownIngredientType, disProfile.ClinicalProblems))
					{
						return false;
					}
				}

				//Vérifier si les allergies des informations cliniques du patient représentent des problèmes cliniques
				var clinicalInformation = ApplicationContext.ActivePatient.ClinicalInformation;
				if (clinicalInformation != null)
				{
					if (!CanPatientSelectNoKnownIngredientsWithProblemsFor(noKnownIngredientType, clinicalInformation.ClinicalProblemCollection))
					{
						return false;
					}
				}
			}

			return true;
		}

		/// <summary>
		/// En fonction du type d'allergène, valide si les allergènes sont le motif d'un problème clinique.
		/// </summary>
		/// <param name="noKnownIngredientType">Le type d'allergène No Known</param>
		/// <param name="clinicalProblems">La collection de problèmes cliniques du patient.</param>
		/// <returns>true si le patient peut accepter no known pour le type spécifique.</returns>
		private bool CanPatientSelectNoKnownIngredientsWithProblemsFor(EnumIngredientType noKnownIngredientType, IEnumerable<ClinicalProblemsDataContract> clinicalProblems)
		{
			if (clinicalProblems != null)
			{
				foreach (var clinicalProblem in clinicalProblems)
				{
					// An empty Guid is treated like a missing code, so the problem is judged by
					// the generic rules.
					if (clinicalProblem.ItemCode != null && !clinicalProblem.ItemCode.UniqueId.Equals(Guid.Empty))
					{
						var medicationIngredent = PatientModuleController.ReadIngredient(clinicalProblem.ItemCode.UniqueId);
						// Ingredients that cannot be read, or are not drug, chemical or contrast,
						// never block a category.
						if (medicationIngredent == null || (medicationIngredent.IngredientType != EnumIngredientType.DrugIngredient && medicationIngredent.IngredientType != EnumIngredientType.Chemical && medicationIngredent.IngredientType != EnumIngredientType.Contrast))
						{
							continue;
						}

						// A drug-type allergy blocks OtherMedication only; intolerances and side
						// effects do not.
						if (noKnownIngredientType == EnumIngredientType.OtherMedication && medicationIngredent.AllergenType.UniqueId == Guid.Parse(AllergenTypeDrugGuid) && clinicalProblem.Type == ClinicalProblemsType.Allergy)
						{
							return false;
						}

						// For Vaccin the rule is reversed: a drug-type intolerance or side effect
						// blocks it, an allergy does not.
						if (noKnownIngredientType == EnumIngredientType.Vaccin && medicationIngredent.AllergenType.UniqueId == Guid.Parse(AllergenTypeDrugGuid))
						{
							if (clinicalProblem.Type == ClinicalProblemsType.Intolerance || clinicalProblem.Type == ClinicalProblemsType.AdverseReaction)
							{
								return false;
							}
						}

						if (noKnownIngredientType == EnumIngredientType.Environemental && medicationIngredent.AllergenType.UniqueId == Guid.Parse(AllergenTypeEnvironementalGuid) && clinicalProblem.Type == ClinicalProblemsType.Allergy)
						{
							return false;
						}

						if (noKnownIngredientType == EnumIngredientType.Food && medicationIngredent.AllergenType.UniqueId == Guid.Parse(AllergenTypeEnvironementalGuid))
						{
							if (clinicalProblem.Type == ClinicalProblemsType.Intolerance || clinicalProblem.Type == ClinicalProblemsType.AdverseReaction)
							{
								return false;
							}
						}

						// A coded problem never reaches the generic rules below, even when none of
						// the checks above applies.
						continue;
					}

					// Uncoded problems: any intolerance or side effect blocks Food, and any
					// allergy blocks Environemental.
					if (noKnownIngredientType == EnumIngredientType.Food)
					{
						if (clinicalProblem.Type == ClinicalProblemsType.Intolerance || clinicalProblem.Type == ClinicalProblemsType.AdverseReaction)
						{
							return false;
						}
					}

					if (noKnownIngredientType == EnumIngredientType.Environemental && clinicalProblem.Type == ClinicalProblemsType.Allergy)
					{
						return false;
					}
				}
			}

			return true;
		}
		#endregion

		#region Selection

		/// <summary>
		/// Items that are not search results are ignored and the callback is never called.
		/// </summary>
		public void SelectedItemAsync(object selectedItem, Action<IEnumerable<object>> callback)
		{
			var selectedAllergen = selectedItem as AllergenSearchResultDataContract;
			if (selectedAllergen == null)
				return;

			switch (selectedAllergen.Type)
			{
				case EnumAllergenSearchResultType.Medication:
					// A product is expanded into its allergens by the controller, which sends them
					// to the callback through ExtractAllergenCollectionFromMedication.
					PatientModuleController.ExtractAllergenCollectionFromMedication(new Controller.Params.ExtractAllergenCollectionFromMedicationParam { AllergenUniqueId = selectedAllergen.UniqueId, Callback = callback }, ExtractAllergenCollectionFromMedication);
					break;
				case EnumAllergenSearchResultType.Allergen:
					callback.Invoke(new ObservableConcurrentCollection<object> { ExtractAllergenFromSearch(selectedAllergen) });
					break;
				case EnumAllergenSearchResultType.PersonalAllergen:
					// Free text is passed on as the name string, not as the search result object.
					callback.Invoke(new ObservableConcurrentCollection<string> { ((AllergenSearchResultDataContract)selectedItem).Name});
					break;
			}
		}

		private static void ExtractAllergenCollectionFromMedication(Controller.Params.ExtractAllergenCollectionFromMedicationResult result)
		{
			result.Param.Callback.Invoke(result.Result);
		}

		private static object ExtractAllergenFromSearch(AllergenSearchResultDataContract allergen)
		{
			return allergen;
		}

		#endregion
	}
}
