/*
 * Turns the allergy part of a patient-update task into a checklist and then into clinical-problem
 * changes. LoadData fills Allergies with one child view model per active allergy on the patient
 * file and per requested new allergy, and stores the patient that AssignUpdateData later searches.
 * So LoadData has to run before AssignUpdateData, and ClearAll resets the shared state between
 * tasks. Each child's property changes come back through OnAllergyViewModelPropertyChanged, which
 * fires the host callbacks and re-raises ApplyAllRequestedChanges. AssignUpdateData writes the
 * checked choices into the workflow parameters as problems to add, activate or deactivate, or
 * handles a "no known allergy" request on its own path.
 */
namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.ComponentModel;
	using System.Linq;
	using System.Windows.Data;
	using Infrastructure.Common;
	using Infrastructure.DataContract.CDM.Enum;
	using Infrastructure.WPF.ViewModelService;
	using Microsoft.Practices.Prism.Regions;
	using Pharmacy.DataContract.Common;
	using Pharmacy.DataContract.Patient;
	using Pharmacy.DataContract.TaskItem;
	using Pharmacy.DataContract.Workflow;
	using Pharmacy.Presentation.Container.Interface;
	using Pharmacy.Presentation.Module.Transaction.ViewModels.Interface;
	using Pharmacy.Presentation.ViewModelService.Navigation;
	using Pharmacy.Presentation.ViewModelService.Converter;

	[TypeConverter(typeof(ViewModelConverter<UpdatePatientFileAllergiesViewModel, IUpdatePatientFileAllergiesViewModel>))]
	public class UpdatePatientFileAllergiesViewModel : UpdatePatientFileBaseViewModel, IUpdatePatientFileAllergiesViewModel
	{
		private PatientDataContract _patient;
		private bool _isModifiable;
		private ObservableCollection<UpdatePatientFileAllergyViewModel> _allergies;
		/// <summary>
		/// Created on first read over Allergies, so it reflects rows that are added or cleared
		/// later without being rebuilt.
		/// </summary>
		private ListCollectionView _localAllergies;

		private bool _noKnownAllergyRequested;
		private bool _isNoKnownAllergyChecked;

		public UpdatePatientFileAllergiesViewModel()
			: base(typeof(UpdatePatientFileAllergiesViewModel).Name)
		{
			this.Allergies = new ObservableCollection<UpdatePatientFileAllergyViewModel>();
		}

		public Action CanGoNextChanged { get; set; }

		public Action MustShowNoChangeSelectedWarningChanged { get; set; }

		/// <summary>
		/// Set to true by LoadData once the payload passes its early-return check, and reset by
		/// ClearAll; HasRequestedChanges returns it.
		/// </summary>
		private bool HasAllergyRequestedChanges { get; set; }

		public bool IsModifiable
		{
			get
			{
				return this._isModifiable;
			}

			set
			{
				this._isModifiable = value;
				this.RaisePropertyChanged(() => this.IsModifiable);
			}
		}

		public ObservableCollection<UpdatePatientFileAllergyViewModel> Allergies
		{
			get
			{
				return this._allergies;
			}

			private set
			{
				this._allergies = value;
				this.RaisePropertyChanged(() => this.Allergies);
			}
		}

		public ListCollectionView LocalAllergies
		{
			get
			{
				if (this._localAllergies == null)
				{
					this._localAllergies = new ListCollectionView(this.Allergies);
				}

				// The filter is assigned again on every read, which makes the view re-filter;
				// LoadData relies on this when it raises a change for LocalAllergies after filling
				// the list.
				this._localAllergies.Filter = delegate(object item)
				{
					var vm = item as UpdatePatientFileAllergyViewModel;
					if (vm == null)
					{
						return false;
					}

					return vm.ActionType.GetValueOrDefault() != AllergyActionType.Accept; // This mean that this item has been autoaccepted and must be hidden
				};

				return this._localAllergies;
			}
		}

		public bool NoKnownAllergyRequested
		{
			get
			{
				return this._noKnownAllergyRequested;
			}

			set
			{
				this._noKnownAllergyRequested = value;
				this.RaisePropertyChanged(() => this.NoKnownAllergyRequested);
			}
		}

		public bool IsNoKnownAllergyChecked
		{
			get
			{
				return this._isNoKnownAllergyChecked;
			}

			set
			{
				this._isNoKnownAllergyChecked = value;
				this.RaisePropertyChanged(() => this.IsNoKnownAllergyChecked);
				// The host is told because MustShowNoChangeSelectedWarning depends on this flag
				// whenever NoKnownAllergyRequested is true.
				if (this.MustShowNoChangeSelectedWarningChanged != null)
				{
					this.MustShowNoChangeSelectedWarningChanged();
				}
			}
		}

		public bool ApplyAllRequestedChanges
		{
			get
			{
				// With no checkbox-visible rows, All returns true, so the "apply all" box shows as
				// checked.
				return this.Allergies.Where(a => a.IsCheckBoxVisible).All(a => a.IsChecked);
			}

			set
			{
				// Each child assignment also fires OnAllergyViewModelPropertyChanged, so the host
				// callbacks run once per visible row.
				foreach (var att in this.Allergies.Where(a => a.IsCheckBoxVisible))
				{
					att.IsChecked = value;
				}

				this.RaisePropertyChanged(() => this.ApplyAllRequestedChanges);
			}			
		}

		public void LoadData(PatientDataContract patient, TaskItemPayloadDataContract payload)
		{
			// A payload with NoKnownAllergy false and an empty or null AllergyList returns at once
			// and keeps whatever was loaded before. A null payload makes the comparison null ==
			// false, which is false, so it falls through and loads the patient's allergies with an
			// empty request list.
			if (payload?.NoKnownAllergy == false && (payload?.AllergyList == null || !payload.AllergyList.Any()))
			{
				return;
			}

			this.ClearAll();

			this._patient = patient;
			this.HasAllergyRequestedChanges = true;
			this.NoKnownAllergyRequested = payload?.NoKnownAllergy ?? false;

			var allergyPayloadCollection = payload?.AllergyList ?? new List<TaskItemPayloadAllergyDataContract>();
			if (patient?.ClinicalInformation?.ClinicalProblemCollection != null)
			{
				foreach (var clinicalProblem in patient.ClinicalInformation.ClinicalProblemCollection.Where(cp =>
						cp.Type == Infrastructure.DataContract.CDM.Enum.ClinicalProblemsType.Allergy &&
						cp.Status == ClinicalInformationItemStatus.Active))
				{
					// Payload entries are matched to a patient problem by comparing PatAlgId with
					// the problem's UniqueId as text. A matching Delete entry marks the row for
					// deletion; any other row gets a null action type.
					var found = allergyPayloadCollection.FirstOrDefault(a => a.PatAlgId == clinicalProblem.UniqueId.ToString());
					var isDeletableActionType = found != null && found.AllergyActionType == AllergyActionType.Delete;

					this.Allergies.Add(this.CreateUpdatePatientFileAllergyViewModel(clinicalProblem, isDeletableActionType));
				}
			}

			// Accept entries get no unique id and are added only when no "no known allergy"
			// request exists. They are hidden from LocalAllergies but still count in Allergies for
			// CanGoNext and AssignUpdateData.
			if (!this.NoKnownAllergyRequested)
			{
				foreach (var alg in allergyPayloadCollection.Where(a => a.AllergyActionType == AllergyActionType.Accept))
				{
					this.Allergies.Add(this.CreateUpdatePatientFileAllergyViewModel(alg));
				}
			}

			this.RaisePropertyChanged(() => this.LocalAllergies);
			this.RaisePropertyChanged(() => this.ApplyAllRequestedChanges);
		}

		public override bool HasRequestedChanges()
		{
			return this.HasAllergyRequestedChanges;
		}
		
		public override bool CanGoNext()
		{
			// For example, a checked Accept row whose NewAllergies is "  " blocks going next;
			// unchecking that row or entering a name allows it again.
			return !this.Allergies.Any(a => a.ActionType.GetValueOrDefault() == AllergyActionType.Accept && a.IsChecked && string.IsNullOrWhiteSpace(a.NewAllergies));
		}
		
		public override bool MustShowNoChangeSelectedWarning()
		{
			// For example, two visible rows that are both unchecked give true, and zero visible
			// rows give false. For a "no known allergy" request, the result depends only on
			// whether that box is checked.
			return !this.NoKnownAllergyRequested
				? this.Allergies.Where(a => a.IsCheckBoxVisible).Any() && !this.Allergies.Where(a => a.IsCheckBoxVisible).Any(a => a.IsChecked)
				: !this.IsNoKnownAllergyChecked;
		}

		public override void AssignUpdateData(ref UpdateDirectPatientWorkflowParametersDataContract updateDirectPatientWorkflowParameters)
		{
			// Leaves the parameters untouched when the step is read-only.
			if (!this.IsModifiable)
			{
				return;
			}

			// Looked up whatever its status; the "else" branch below deactivates it only when it
			// is currently active.
			var noKnownAllergyClinicalProblem = this._patient?.ClinicalInformation?.ClinicalProblemCollection?.FirstOrDefault(cp => cp.Type == ClinicalProblemsType.NoKnownAllergies);

			if (this.NoKnownAllergyRequested)
			{
				if (this.IsNoKnownAllergyChecked)
				{
					// An existing "no known allergy" problem is reactivated by id; otherwise a new
					// one is built with the current user as its creator.
					if (noKnownAllergyClinicalProblem != null)
					{
						updateDirectPatientWorkflowParameters.ClinicalProblemsToActivate = new List<Guid> { noKnownAllergyClinicalProblem.UniqueId };
					}
					else
					{
						var noKnownClinicalProblem = new ClinicalProblemsDataContract
						{
							ActiveDate = DateTime.Today,
							Status = ClinicalInformationItemStatus.Active,
							Type = ClinicalProblemsType.NoKnownAllergies,
							Name = ClinicalProblemsType.NoKnownAllergies.ToString(),
							Creation = DateTimeContext.UtcNow,
							CreationUserIdentifier = new UserIdentifierDataContract
							{
								UserName = this.ViewModelFactory.UserContextManager.Current.FullName,
								UniqueId = this.ViewModelFactory.UserContextManager.Current.UserUid
							}
						};
						updateDirectPatientWorkflowParameters.ClinicalProblemsToAdd = new List<ClinicalProblemsDataContract> { noKnownClinicalProblem };
					}

					// Every row that carries an id, which means each active allergy loaded from
					// the patient, is deactivated whether or not it is checked. Only one of
					// ClinicalProblemsToAdd or ClinicalProblemsToActivate is assigned above, and
					// the other keeps its incoming value.
					updateDirectPatientWorkflowParameters.ClinicalProblemsToDeactivate = this.Allergies.Where(a => a.AllergyUniqueId != null).Select(a => a.AllergyUniqueId.Value).ToList();
				}
			}
			else
			{
				// We look for the already registered allergies that should be deactivated
				var deactiveateItems = this.Allergies.Where(a => a.ActionType.GetValueOrDefault() == AllergyActionType.Delete && a.IsChecked && a.AllergyUniqueId != null).Select(mc => mc.AllergyUniqueId.Value).ToList();

				// Then we look in the allergies that have been manually entered
				var alg = this.Allergies.Where(a => a.ActionType.GetValueOrDefault() == AllergyActionType.Accept && a.IsChecked).ToList();

				var activateItems = new List<Guid>();
				var addItems = new List<ClinicalProblemsDataContract>();

				foreach (var allergy in alg)
				{
					// Empty pieces are dropped, so "Peanut;;Latex" with ';' as delimiter gives the
					// two tags "Peanut" and "Latex".
					var cdmTags = allergy.NewAllergies.Split(new char[] { allergy.NewAllergiesDelimiter }, StringSplitOptions.RemoveEmptyEntries);
					foreach (var tag in cdmTags)
					{
						// When the tag has no matching search result, cdmItem is null and the
						// allergy is recorded by name only, without an ItemCode.
						var cdmItem = allergy.CdmSearchResults.FirstOrDefault(sr => sr.Key == tag).Value;

						var newAllergy = new ClinicalProblemsDataContract
						{
							ActiveDate = DateTime.Today,
							Status = ClinicalInformationItemStatus.Active,
							Type = ClinicalProblemsType.Allergy,
							Name = tag,
						};

						if (cdmItem != null)
						{
							newAllergy.ItemCode = cdmItem.ToDataContractBase();
							newAllergy.IsFromCdm = true;
						}

						// Names are compared by exact string equality, so differently cased names
						// do not match an inactive allergy.
						var existingInactiveAllergy = this._patient?.ClinicalInformation?.ClinicalProblemCollection?
							.FirstOrDefault(cp =>
								cp.Type == ClinicalProblemsType.Allergy &&
								cp.Status == ClinicalInformationItemStatus.Inactive && // We look for inactive allergy
								cp.Name == newAllergy.Name); // We check by name
							
						if (existingInactiveAllergy != null)
						{
							// We found an already inactive allergy, so instead of adding a new one, we associate  for this inactive one to activate

							// Sanity check in case the user tries to add two similar allergies with different action
							deactiveateItems.RemoveAll(a => a == existingInactiveAllergy.UniqueId);
							// Prevents the same inactive problem from being activated twice when
							// two tags carry its name.
							if (!activateItems.Any(a => a == existingInactiveAllergy.UniqueId))
							{
								activateItems.Add(existingInactiveAllergy.UniqueId);
							}
						}
						else if (!addItems.Any(a => a.Name == newAllergy.Name))
						{
							addItems.Add(newAllergy);
						}
					}
				}

				// If No known allergy, we assume its inactive by default as if we had it will have going directly to the edition mode
				// So we try to deactivate it if we are adding an allergy
				if (noKnownAllergyClinicalProblem != null && noKnownAllergyClinicalProblem.Status == ClinicalInformationItemStatus.Active && alg.Any())
				{
					deactiveateItems.Add(noKnownAllergyClinicalProblem.UniqueId);
				}

				// All three lists are replaced, and any of them may be empty.
				updateDirectPatientWorkflowParameters.ClinicalProblemsToAdd = addItems;
				updateDirectPatientWorkflowParameters.ClinicalProblemsToActivate = activateItems;
				updateDirectPatientWorkflowParameters.ClinicalProblemsToDeactivate = deactiveateItems;
			}
		}

		public void ClearAll()
		{
			// Setting IsNoKnownAllergyChecked below also fires
			// MustShowNoChangeSelectedWarningChanged, so the host re-evaluates after a reset.
			this._patient = null;
			this.HasAllergyRequestedChanges = false;
			this.Allergies.Clear();
			this.NoKnownAllergyRequested = false;
			this.IsNoKnownAllergyChecked = false;
		}

		public void SetIsModifiable(bool value)
		{
			this.IsModifiable = value;
		}

		private UpdatePatientFileAllergyViewModel CreateUpdatePatientFileAllergyViewModel(ClinicalProblemsDataContract clinicalProblem, bool isDeleteActionType)
		{
			// Existing patient problems keep their UniqueId, so AssignUpdateData can deactivate
			// them by id.
			return this.CreateUpdatePatientFileAllergyViewModel(clinicalProblem.UniqueId,
				clinicalProblem.Name,
				isDeleteActionType ? (AllergyActionType?)AllergyActionType.Delete : null);
		}

		private UpdatePatientFileAllergyViewModel CreateUpdatePatientFileAllergyViewModel(TaskItemPayloadAllergyDataContract allergy)
		{
			// Requested allergies use the payload description as their name and have no id yet.
			return this.CreateUpdatePatientFileAllergyViewModel(null,
				allergy.Description,
				AllergyActionType.Accept);
		}

		private UpdatePatientFileAllergyViewModel CreateUpdatePatientFileAllergyViewModel(Guid? allergyUniqueId, string allergyName, AllergyActionType? actionType)
		{
			// Every row starts unchecked and is subscribed so that its changes reach this view
			// model.
			var result = this.GetViewModelFactory<UpdatePatientFileAllergyViewModel>().Value;
			result.AllergyUniqueId = allergyUniqueId;
			result.AllergyName = allergyName;
			result.ActionType = actionType;
			result.IsChecked = false;
			result.PropertyChanged += this.OnAllergyViewModelPropertyChanged;

			return result;
		}

		private void OnAllergyViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Any property change on any child, not only a change to IsChecked, re-runs all three
			// notifications.
			if (this.CanGoNextChanged != null)
			{
				this.CanGoNextChanged();
			}

			if (this.MustShowNoChangeSelectedWarningChanged != null)
			{
				this.MustShowNoChangeSelectedWarningChanged();
			}

			this.RaisePropertyChanged(() => this.ApplyAllRequestedChanges);
		}
	}
}
