/*
 * Manages a patient's observation grid, whose rows wrap ObservationDataContract instances kept in
 * the base grid's Binding, and exposes them through ItemCollection, sorted and grouped by Type.
 * The create and show-note commands toggle an inline editor that works on a clone of a contract.
 * DoSave then adds or updates the row, while DoCancel drops the edit. Rows from the DIS
 * information system are merged from a DIS profile, replaced on refresh and marked dirty after a
 * synchronization. AssignDataContext hands the current contracts back to the caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Pharmacy.Presentation.ViewModel;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Patient.Enum;
using Pharmacy.DataContract.Note;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.ViewportManager;
using System.Windows.Input;
using System.Windows.Data;
using Pharmacy.DataContract.DIS;
using Infrastructure.Common.Exception;


namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class PatientDetailObservationViewModel : GridViewModel<IPatientDetailObservationGridViewItemModel, IPatientDetailObservationEditorViewModel, ObservationDataContract>, IPatientDetailObservationViewModel
    {
        #region Fields
        private ListCollectionView _itemCollection;
        private bool _isShowEditor;
        private readonly ICommand _showNoteCommand;
        private readonly ICommand _createObservation;
        /// <summary>
        /// Kept as the concrete DelegateCommand, not ICommand, so the CurrentItem setter can call
        /// RaiseCanExecuteChanged on it.
        /// </summary>
        private readonly DelegateCommand _deleteObservationOption;
        #endregion

        #region Properties
        public IPatientDetailObservationEditorViewModel ObservationEditor
        {
            get { return this.EditorViewModel; }
        }

        #endregion

        #region Constructor
        public PatientDetailObservationViewModel() : base(typeof(PatientDetailObservationViewModel).Name)
        {
            this._createObservation = new DelegateCommand(DoCreateDataContractCommand);
            this._showNoteCommand = new DelegateCommand<IPatientDetailObservationGridViewItemModel>(DoShowNoteCommand);
            // Delete can run only while CanDelete holds, and it is re-evaluated whenever the
            // selection changes.
            this._deleteObservationOption = new DelegateCommand(DoDeleteDataContractCommand, () => this.CanDelete);
            // Gives the editor a back-reference to this grid view model.
            this.ObservationEditor.PatientDetailObservationViewModel = this;
        }

        private bool CanDelete
        {
            get
            {
                // Deletion needs a selected row whose contract exists and has System equal to DIS.
                // Any other source, or no selection, disables the command.
                if (this.CurrentItem == null) return false;
                var observation = this.GetDataContract(this.CurrentItem);
                return observation != null && observation.System == InformationSystem.DIS;
            }
        }

        protected ClinicalInformationDataContract CurrentClinicalInformationDataContract { get; set; }

        

        #endregion

        #region Functions


        public ListCollectionView ItemCollection
        {
            get
            {
                // The view is built once over Binding and reused on later reads.
                if (_itemCollection == null)
                {
                    this._itemCollection = new ListCollectionView(this.Binding);
                }

                // Filter, sort and grouping are set again on every read of this property, and each
                // of those changes makes the view refresh itself. That is why raising a change for
                // ItemCollection re-sorts the grid.
                this._itemCollection.Filter = item =>
                {
                    // A row is shown only if the type converter for the concrete row model can
                    // turn it into a PatientDetailObservationGridViewItemModel. A null result
                    // hides the row.
                    var converter = TypeDescriptor.GetConverter(typeof(PatientDetailObservationGridViewItemModel));
                    var convert = converter.ConvertFrom(item) as PatientDetailObservationGridViewItemModel;
                    if (convert == null)
                    {
                        return false;
                    }

                    return true;
                };
                this._itemCollection.SortDescriptions.Clear();
                // Rows sort by Type ascending, then newest Date first. Two rows of the same Type
                // dated the 3rd and the 9th of a month show the 9th first.
                this._itemCollection.SortDescriptions.Add(new SortDescription("Type", ListSortDirection.Ascending));
                this._itemCollection.SortDescriptions.Add(new SortDescription("Date", ListSortDirection.Descending));

                // The grouping collection can be null, and grouping is skipped in that case.
                if (this._itemCollection.GroupDescriptions != null)
                {
                    this._itemCollection.GroupDescriptions.Clear();
                    this._itemCollection.GroupDescriptions.Add(new PropertyGroupDescription("Type"));
                }


                return this._itemCollection;
            }
        }

        public bool IsShowEditor
        {
            get { return this._isShowEditor; }
            set
            {
                this._isShowEditor = value;
                this.RaisePropertyChanged(() => this.IsShowEditor);
            }
        }

        private void LoadDisObservation(DisProfileDataContract disProfile)
        {
            // A missing profile or a missing observation list leaves the grid unchanged.
            if (disProfile == null || disProfile.Observations == null) return;
            foreach (var observation in disProfile.Observations)
            {
                // Matches an existing row by DisNumber, but only among rows whose System is DIS,
                // so a local row with the same number is never matched.
                var convertModel = this.Binding.Select(gridViewItem => new
                {
                    gridViewItem,
                    dataContract = this.GetDataContract(gridViewItem),
                }).Where(a =>
                    a.dataContract.DisNumber == observation.DisNumber &&
                    a.dataContract.System == InformationSystem.DIS).
                    Select(a => a.gridViewItem).FirstOrDefault();

                // An unmatched observation becomes a new row. A matched one has only responsible,
                // location, entry date and note updated in place.
                if (convertModel == null)
                    this.Binding.Add(CreateDataModel(observation));
                else
                {
                    var dataContract = this.GetDataContract(convertModel);
                    dataContract.Responsible = observation.Responsible;
                    dataContract.ServiceLocationAddress = observation.ServiceLocationAddress;
                    dataContract.DataEnterDate = observation.DataEnterDate;
                    // The note is merged through MergeExternal instead of being overwritten, so
                    // the existing note's content takes part in the result.
                    dataContract.Note = dataContract.Note.MergeExternal(observation.Note);
                    
                    // Pushes the changed contract values into the row's displayed fields.
                    convertModel.RefreshDataModel();
                }
            }
        }

        public override IPatientDetailObservationGridViewItemModel CurrentItem
        {
            get { return base.CurrentItem; }
            set
            {
                base.CurrentItem = value;
                // Lets the delete button re-query CanDelete for the new selection.
                this._deleteObservationOption.RaiseCanExecuteChanged();
            }
        }

        protected override IPatientDetailObservationGridViewItemModel CreateDataModel(ObservationDataContract dataContract)
        {
            var grid = new PatientDetailObservationGridViewItemModel();
            grid.PatientDetailObservationViewModel = this;
            // Pairs the row with its contract, which is what later GetDataContract lookups depend
            // on.
            this.RegisterDataModel(grid, dataContract);
            return grid;
        }

        public void RefreshGrid()
        {
            // Both notifications are raised, because reading ItemCollection is what reapplies the
            // filter, sort and grouping.
            this.RaisePropertyChanged(() => this.Binding);
            this.RaisePropertyChanged(() => this.ItemCollection);
        }

        private void InitializeDetailView(ObservationDataContract observationDataContract, bool newOne)
        {

            // The editor receives a clone, so edits do not touch the grid's contract until DoSave
            // writes the result back.
            this.ObservationEditor.SetCurrentObservation((ObservationDataContract)observationDataContract.Clone(), newOne);
            this.IsShowEditor = true;
        }

        #endregion

        #region Commands
        public ICommand ShowNoteCommand
        {
            get { return this._showNoteCommand; }
        }

        public ICommand CreateItem
        {
            get { return this._createObservation; }
        }

        public DelegateCommand DeleteItemCommand { get { return this._deleteObservationOption; } }

        /// <summary>
        /// Works as a toggle. When the editor is hidden, it opens on the clicked row as an existing
        /// observation. When it is shown, it closes without saving.
        /// </summary>
        private void DoShowNoteCommand(IPatientDetailObservationGridViewItemModel item)
        {
            this.CurrentItem = item;
            if (!this.IsShowEditor)
            {
                this.InitializeDetailView(this.GetDataContract(this.CurrentItem).Clone() as ObservationDataContract, false);
                this.CurrentItem = item;
            }

            else
            {
                this.IsShowEditor = false;
            }
        }

        /// <summary>
        /// Same toggle for creating an observation: it opens the editor on an empty contract
        /// flagged as new, or closes it if it is already open.
        /// </summary>
        protected void DoCreateDataContractCommand()
        {
            if (!this.IsShowEditor)
                this.InitializeDetailView(new ObservationDataContract(), true);
            else
                this.IsShowEditor = false;
        }


        /// <summary>
        /// The result goes to Add when the modal result is flagged new and to UpdateItem otherwise.
        /// The editor's observation is then cleared, and the grid is notified so the new or changed
        /// row is sorted into place.
        /// </summary>
        public override void DoSave(Container.Event.ModalResult<ObservationDataContract> modalResult)
        {
            this.IsShowEditor = false;
            if (modalResult.IsNewOne)
            {
                Add(modalResult.Data);
            }
            else UpdateItem(modalResult.Data);
            this.ObservationEditor.SetCurrentObservation(null, false);
            this.RaisePropertyChanged(() => this.Binding);
            this.RaisePropertyChanged(() => this.ItemCollection);
        }

        

        /// <summary>
        /// Only the editor's clone is discarded, and the grid's rows stay as they were.
        /// </summary>
        public override void DoCancel(Container.Event.ModalResult<ObservationDataContract> modalResult)
        {
            this.ObservationEditor.SetCurrentObservation(null, false);
            this.IsShowEditor = false;
        }


        protected void DoDeleteDataContractCommand()
        {

            // Removes the selected row. The command allows this only for DIS rows.
            this.DeleteItem(this.CurrentItem);
        }

        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // Answers true for every request type and every parameter set.
            return true;
        }

        /// <summary>
        /// Replaces every row in one step. Active is false and Loading is true for the whole
        /// replacement, and dirty flags are cleared and the editor is closed before the new
        /// contracts are assigned.
        /// </summary>
        public void SetCurrentObservations(ObservationDataContract[] ObservationsDataContract)
        {
            this.Active = false;
            this.Loading = true;
            this.ClearDirtyFlags();
            this.IsShowEditor = false;
            this.AssignCollection(ObservationsDataContract, false);

            this.RaisePropertyChanged(() => this.ItemCollection);

            this.Active = true;
            this.Loading = false;
        }
        public IPatientClinicalInformationViewModel PatientClinicalInformationViewModel { get; set; }

        /// <summary>
        /// A profile belonging to another patient (UniqueId not equal to KeyIdentifier) is ignored.
        /// A null profile passes this check, removes the existing DIS rows and adds none.
        /// </summary>
        public void RefreshDisProfile(DisProfileDataContract disProfileDataContract)
        {
            if (disProfileDataContract != null && disProfileDataContract.UniqueId != this.KeyIdentifier)
                return;
            List<IPatientDetailObservationGridViewItemModel> disObservations;
            // Rows whose contract is a DisObservationDataContract are collected into a list first,
            // so Binding is not changed while it is being enumerated.
            disObservations = this.Binding.Select(gridViewItem => new
            {
                gridViewItem,
                dataContract = this.GetDataContract(gridViewItem),
            }).Where(a => a.dataContract is DisObservationDataContract).
                Select(a => a.gridViewItem).ToList();
            disObservations.ForEach(item =>
                                    this.Binding.Remove(item));
            this.LoadDisObservation(disProfileDataContract);
        }

        public void RefreshSynchronizeDisPatient(List<IDifferenceItemViewModel<ObservationDataContract>> observationDifferences)
        {
            if (observationDifferences.Count > 0)
            {
                foreach (var observationDifference in observationDifferences)
                {
                    // Only differences the user kept locally and that carry a source are
                    // considered. Each one marks the row with the same UniqueId as dirty, and a
                    // difference with no matching row is skipped.
                    if (observationDifference.LocalChecked && observationDifference.Source != null)
                    {
                        var convertModel = this.Binding.Select(gridViewItem => new
                        {
                            gridViewItem,
                            dataContract = this.GetDataContract(gridViewItem),
                        }).Where(a =>
                            a.dataContract.UniqueId == observationDifference.Source.UniqueId).
                            Select(a => a.gridViewItem).FirstOrDefault();
                        if (convertModel != null)
                            convertModel.SetDirtyRow();
                    }
                }
            }
        }
        #endregion

        #region Override
        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // Navigation into this view model is not supported. Any request throws, and data
            // arrives through SetCurrentObservations instead.
            throw new RequestNavigateDeprecatedException(this.GetType(), requestType.ToString());
        }
        #endregion

        #region Serivce

        public void AssignDataContext(ref ObservationDataContract[] dataContract)
        {
            // A null or empty grid yields an empty array rather than null.
            if (this.Binding == null || !this.Binding.Any())
            {
                dataContract = new ObservationDataContract[0];
                return;
            }

            // Contracts come out in Binding order, one for each row.
            var listItem =
                this.Binding.Select(observationModel => new
                    {
                        observationModel,
                        rowDataContract = this.GetDataContract(observationModel)
                    })
                    .Select(a => a.rowDataContract)
                    .ToList();
            listItem.ForEach(item =>
              {

                  // Each contract's note is passed to SelectLocalNote before the array is
                  // returned.
                  ContainerViewModel.SelectLocalNote(item.Note);
              });
            dataContract = listItem.ToArray();
        }

        #endregion
    }
}
