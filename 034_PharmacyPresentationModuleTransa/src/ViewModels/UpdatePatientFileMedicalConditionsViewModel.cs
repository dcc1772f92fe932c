/*
 * Drives the medical-conditions step of a patient-file update. LoadData builds row view models
 * from the patient's active conditions and a task payload: existing conditions become plain rows
 * or delete rows, and payload additions become add rows. Every row's PropertyChanged is forwarded
 * to the CanGoNextChanged and MustShowNoChangeSelectedWarningChanged callbacks and re-raises
 * ApplyAllRequestedChanges, so the host re-evaluates navigation whenever a checkbox or text
 * changes. AssignUpdateData then turns the checked rows into lists of conditions to add,
 * reactivate and deactivate. _patient is stored by LoadData and read again by AssignUpdateData to
 * find inactive conditions, so LoadData has to run first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using Microsoft.Practices.Prism.Regions;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.TaskItem;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.Module.Transaction.ViewModels.Interface;


namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    [System.ComponentModel.TypeConverter(typeof(Pharmacy.Presentation.ViewModelService.Converter.ViewModelConverter<UpdatePatientFileMedicalConditionsViewModel, IUpdatePatientFileMedicalConditionsViewModel>))]
    public class UpdatePatientFileMedicalConditionsViewModel : UpdatePatientFileBaseViewModel, IUpdatePatientFileMedicalConditionsViewModel
    {
        private PatientDataContract _patient;
        private System.Collections.ObjectModel.ObservableCollection<UpdatePatientFileMedicalConditionViewModel> _medicalConditions;
        private ListCollectionView _localMedicalConditions;
        public UpdatePatientFileMedicalConditionsViewModel() : base(typeof(UpdatePatientFileMedicalConditionsViewModel).Name)
        {
            this.MedicalConditions = new System.Collections.ObjectModel.ObservableCollection<Pharmacy.Presentation.Module.Transaction.ViewModels.UpdatePatientFileMedicalConditionViewModel>();
        }
        
        #region IUpdatePatientFileMedicalConditionsViewModel

        /// <summary>
        /// These callbacks may be null; they are invoked after any property change on any row.
        /// </summary>
        public System.Action CanGoNextChanged { get; set; }
        public System.Action MustShowNoChangeSelectedWarningChanged { get; set; }
        /// <summary>
        /// Set by LoadData, reset by ClearAll and returned by HasRequestedChanges.
        /// </summary>
        private bool HasMedicalConditionRequestedChanges { get; set; }
        public System.Collections.ObjectModel.ObservableCollection<UpdatePatientFileMedicalConditionViewModel> MedicalConditions
        {
            get { return _medicalConditions; }
            private set
            {
                _medicalConditions = value;
                this.RaisePropertyChanged(() => this.MedicalConditions);
            }
        }

        public ListCollectionView LocalMedicalConditions
        {
            get
            {
                // The view is created once over MedicalConditions, so later adds and clears on the
                // collection show through it.
                if (_localMedicalConditions == null)
                {
                    _localMedicalConditions = new ListCollectionView(this.MedicalConditions);
                }

                // The filter is reassigned on every get, which refreshes the view; it hides Add
                // rows and leaves only existing conditions, whether plain or marked for delete.
                _localMedicalConditions.Filter = item =>
                {
                    UpdatePatientFileMedicalConditionViewModel updatePatientFileMedicalConditionViewModel = item as UpdatePatientFileMedicalConditionViewModel;
                    if (updatePatientFileMedicalConditionViewModel == null)
                    {
                        return false;
                    }

                    return updatePatientFileMedicalConditionViewModel.ActionType != MedicalConditionActionType.Add;
                };

                return _localMedicalConditions;
            }
        }

        public bool ApplyAllRequestedChanges
        {
            // This is true when every row with a checkbox is checked, and also true when there are
            // no such rows, because All returns true on an empty sequence.
            get { return this.MedicalConditions.Where(a => a.IsCheckBoxVisible).All(a => a.IsChecked); }
            set
            {
                // Each IsChecked assignment raises the row's PropertyChanged, which calls
                // OnMedicalConditionViewModelPropertyChanged once per row.
                foreach (var item in this.MedicalConditions.Where(a => a.IsCheckBoxVisible))
                {
                    item.IsChecked = value;
                }
                this.RaisePropertyChanged(() => this.ApplyAllRequestedChanges);
            }
        }
        
        public void LoadData(PatientDataContract patient, TaskItemPayloadDataContract payload)
        {
            // With a non-null payload that has NoKnownMedicalCondition false and no entries, the
            // method returns before ClearAll and the previous rows remain. With a null payload,
            // null == false is false, so loading continues with an empty list.
            if (payload?.NoKnownMedicalCondition == false && (payload?.MedicalConditionList == null || !payload.MedicalConditionList.Any()))
                return;

            this.ClearAll();

            _patient = patient;

            var noKnownMedicalCondition = payload != null && payload.NoKnownMedicalCondition;
            var medicalConditionList = payload?.MedicalConditionList ?? new List<TaskItemPayloadMedicalConditionDataContract>();

            if (patient?.ClinicalInformation?.MedicalConditionCollection != null)
            {
                // Only active conditions are listed; each one is matched to a payload entry by
                // comparing PatCndId with the UniqueId string.
                foreach (var medicalCondition in patient.ClinicalInformation.MedicalConditionCollection.Where(mc => mc.Status == ClinicalInformationItemStatus.Active))
                {
                    var toDeactivateMedicalCondition = medicalConditionList.FirstOrDefault(mc => mc.PatCndId == medicalCondition.UniqueId.ToString());

                    // A "no known medical condition" payload marks every active condition for
                    // deletion; otherwise only conditions with a matching Delete entry are marked.
                    var isDeleteActionType = noKnownMedicalCondition || (toDeactivateMedicalCondition != null && toDeactivateMedicalCondition.MedicalConditionActionType == MedicalConditionActionType.Delete);

                    this.MedicalConditions.Add(this.CreateUpdatePatientFileMedicalConditionViewModel(medicalCondition, isDeleteActionType));
                }
            }

            // Add entries are ignored when the payload says there is no known condition.
            if (!noKnownMedicalCondition)
            {
                foreach (var medicalCondition in medicalConditionList.Where(mc => mc.MedicalConditionActionType == MedicalConditionActionType.Add))
                {
                    this.MedicalConditions.Add(this.CreateUpdatePatientFileMedicalConditionViewModel(medicalCondition));
                }
            }


            // Only rows with an action type count as requested changes.
            this.HasMedicalConditionRequestedChanges = this.MedicalConditions.Any(mc => mc.ActionType.HasValue);

            this.RaisePropertyChanged(() => this.LocalMedicalConditions);
            this.RaisePropertyChanged(() => this.ApplyAllRequestedChanges);
        }
        
        public override bool HasRequestedChanges()
        {
            return this.HasMedicalConditionRequestedChanges;
        }

        public override bool CanGoNext()
        {
            // Blocks moving on while any checked Add row has blank or whitespace-only text.
            return !this.MedicalConditions.Any(mc => mc.ActionType == MedicalConditionActionType.Add && mc.IsChecked && string.IsNullOrWhiteSpace(mc.NewMedicalConditions));
        }

        public override bool MustShowNoChangeSelectedWarning()
        {
            // The warning shows only when rows with checkboxes exist and none of them is checked;
            // with no such rows, it is false.
            if (this.MedicalConditions.Where(a => a.IsCheckBoxVisible).Any())
            {
                return !this.MedicalConditions.Where(a => a.IsCheckBoxVisible).Any(a => a.IsChecked);
            }
            else
            {
                return false;
            }
        }

        public override void AssignUpdateData(ref UpdateDirectPatientWorkflowParametersDataContract updateDirectPatientWorkflowParameters)
        {
            // Deactivation covers checked Delete rows that carry an id; this list can shrink below
            // when a condition is reactivated.
            var medicalConditionToDeactivate = this.MedicalConditions.Where(mc => mc.ActionType == MedicalConditionActionType.Delete && mc.IsChecked && mc.MedicalConditionUniqueId.HasValue).Select(mc => mc.MedicalConditionUniqueId.Value).ToList();
            var medicalConditionToAdd = this.MedicalConditions.Where(mc => mc.ActionType == MedicalConditionActionType.Add && mc.IsChecked).ToList();
            var medicalConditionToActivate = new List<Guid>();
            var medicalConditionToAddDataContract = new List<MedicalConditionDataContract>();

            foreach (var medicalCondition in medicalConditionToAdd)
            {
                var tagList = medicalCondition.NewMedicalConditions.Split(new[] { medicalCondition.NewMedicalConditionsDelimiter }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var tag in tagList)
                {
                    // The search result is found by an exact match on the tag; when there is none,
                    // the condition is added as free text with no ItemCode.
                    var cdmItemCode = medicalCondition.CdmSearchResults.FirstOrDefault(sr => sr.Key == tag).Value;

                    var newMedicalCondition = new MedicalConditionDataContract
                    {
                        ActiveDate = DateTime.Today,
                        Status = ClinicalInformationItemStatus.Active,
                        Name = tag
                    };

                    if (cdmItemCode != null)
                    {
                        newMedicalCondition.ItemCode = cdmItemCode.ToDataContractBase();
                        // IsFromCdm is false only for MtzGlobal results.
                        newMedicalCondition.IsFromCdm = cdmItemCode.Type != Infrastructure.DataContract.CDM.EnumMedicalConditionSearchResultType.MtzGlobal;
                    }

                    // If the patient has an inactive condition with the same name, it is
                    // reactivated instead of added as new, and its id is taken out of the
                    // deactivate list so it is not in both. Activations and additions are both
                    // de-duplicated, so "Asthma;Asthma" yields one entry.
                    var existingInactiveMedicalCondition = this._patient?.ClinicalInformation?.MedicalConditionCollection?.FirstOrDefault(mc => mc.Status == ClinicalInformationItemStatus.Inactive && mc.Name == newMedicalCondition.Name);
                    if (existingInactiveMedicalCondition != null)
                    {
                        medicalConditionToDeactivate.RemoveAll(mc => mc == existingInactiveMedicalCondition.UniqueId);
                        if (!medicalConditionToActivate.Any(mc => mc == existingInactiveMedicalCondition.UniqueId)) medicalConditionToActivate.Add(existingInactiveMedicalCondition.UniqueId);
                    }
                    else if (!medicalConditionToAddDataContract.Any(mc => mc.Name == newMedicalCondition.Name))
                    {
                        medicalConditionToAddDataContract.Add(newMedicalCondition);
                    }
                }
            }

            // These assignments replace any lists already on the parameters.
            updateDirectPatientWorkflowParameters.MedicalConditionToAdd = medicalConditionToAddDataContract;
            updateDirectPatientWorkflowParameters.MedicalConditionToActivate = medicalConditionToActivate;
            updateDirectPatientWorkflowParameters.MedicalConditionToDeactivate = medicalConditionToDeactivate;
        }

        /// <summary>
        /// Used by LoadData before rebuilding; rows removed here keep their PropertyChanged
        /// subscription.
        /// </summary>
        public void ClearAll()
        {
            _patient = null;
            this.HasMedicalConditionRequestedChanges = false;
            this.MedicalConditions.Clear();
        }

        #endregion //IUpdatePatientFileMedicalConditionsViewModel

        #region Private

        private UpdatePatientFileMedicalConditionViewModel CreateUpdatePatientFileMedicalConditionViewModel(MedicalConditionDataContract medicalCondition, bool isDeleteActionType)
        {
            // An existing condition becomes a Delete row or a row with no action, with no
            // checkbox.
            return this.CreateUpdatePatientFileMedicalConditionViewModel(medicalCondition.UniqueId, medicalCondition.Name, isDeleteActionType ? MedicalConditionActionType.Delete : (MedicalConditionActionType?)null);
        }

        private UpdatePatientFileMedicalConditionViewModel CreateUpdatePatientFileMedicalConditionViewModel(TaskItemPayloadMedicalConditionDataContract medicalCondition)
        {
            // A payload addition has no id yet and uses its Description as the name.
            return this.CreateUpdatePatientFileMedicalConditionViewModel(medicalConditionUniqueId: null, medicalConditionName: medicalCondition.Description, actionType: MedicalConditionActionType.Add);
        }

        private UpdatePatientFileMedicalConditionViewModel CreateUpdatePatientFileMedicalConditionViewModel(Guid? medicalConditionUniqueId, string medicalConditionName, MedicalConditionActionType? actionType)
        {
            var updatePatientFileMedicalConditionViewModel = this.GetViewModelFactory<UpdatePatientFileMedicalConditionViewModel>(true).Value;
            updatePatientFileMedicalConditionViewModel.MedicalConditionUniqueId = medicalConditionUniqueId;
            updatePatientFileMedicalConditionViewModel.MedicalConditionName = medicalConditionName;
            updatePatientFileMedicalConditionViewModel.ActionType = actionType;
            // IsChecked is set before the handler is attached, so building rows does not fire the
            // host callbacks.
            updatePatientFileMedicalConditionViewModel.IsChecked = false;

            updatePatientFileMedicalConditionViewModel.PropertyChanged += this.OnMedicalConditionViewModelPropertyChanged;

            return updatePatientFileMedicalConditionViewModel;
        }

        private void OnMedicalConditionViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (this.CanGoNextChanged != null)
            {
                this.CanGoNextChanged();
            }
            if (this.MustShowNoChangeSelectedWarningChanged != null)
            {
                this.MustShowNoChangeSelectedWarningChanged();
            }
            // Any row change can alter whether all checkboxes are checked, so the header checkbox
            // binding is refreshed.
            this.RaisePropertyChanged(() => this.ApplyAllRequestedChanges);
        }

        #endregion //Private
    }
}
