/*
 * Presents a patient's medical conditions as a sortable, filterable grid, merging locally stored
 * rows with rows read from the DIS registry profile and driving a side editor for creating,
 * viewing and saving rows. AssignBinding or SetCurrentMedicalConditions loads the rows into
 * Binding; LoadDisMedicalCondition then adds registry rows or enriches local rows that share a
 * DisNumber. Commands toggle the editor, which works on a clone and hands its result back through
 * DoSave or DoCancel. ItemCollection wraps Binding in a view whose sort, grouping and filter are
 * reapplied on each read. RefreshDisProfile and RefreshSynchronizeDisPatient later reconcile the
 * grid with a fresh profile or with chosen sync differences.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Input;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.ViewModelService.Persistence;
using Pharmacy.DataContract.Patient.Enum;
using Pharmacy.Presentation.DIS;
using Pharmacy.Presentation.Container.Event.Argument;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;

using System.Windows.Data;
using System.ComponentModel;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class PatientMedicalConditionsGridViewModel : GridViewModel<Container.Interface.Patient.IPatientMedicalConditionsGridViewItemModel, Pharmacy.Presentation.Container.Interface.Patient.IPatientMedicalConditionEditorViewModel, MedicalConditionDataContract>, Container.Interface.Patient.IPatientMedicalConditionsGridViewModel, Container.Interface.Patient.IPatientClinicalInformationChildViewModel
    {
        /// <summary>
        /// Wrapped in Lazy so the DIS handler factory runs only on the first DisDataHandler read,
        /// not at construction.
        /// </summary>
        private readonly Lazy<IDisDataHandler> _disDataHandler;
        /// <summary>
        /// Set on the first DetailMedicalConditionEditor read so the back link to this grid is
        /// assigned only once.
        /// </summary>
        private bool _firstTimeDetailMedicalConditionEditor;
        private readonly System.Lazy<Controller.IPatientModuleController> _patientController;

        /// <summary>
        /// Built once over Binding by the ItemCollection getter and reused afterwards; only its
        /// sort, grouping and filter are reset on each read.
        /// </summary>
        private ListCollectionView _itemCollection;
        private bool _isShowEditor;
        private bool _isShowNoteEditor;
        private bool _includeInactive;
        
        private readonly ICommand _showNoteCommand;
        readonly ICommand _createMedicalCondition;
        readonly Microsoft.Practices.Prism.Commands.DelegateCommand _deleteMedicalCondition;

        protected IDisDataHandler DisDataHandler
        {
            get { return _disDataHandler.Value; }
        }  


        public Container.Interface.Patient.IPatientMedicalConditionEditorViewModel DetailMedicalConditionEditor
        {
            get
            {
                // The flag is set before the nested DetailMedicalConditionEditor read below; that
                // inner read sees the flag already true and returns EditorViewModel directly, so
                // the getter does not recurse endlessly.
                if (!_firstTimeDetailMedicalConditionEditor)
                {
                    _firstTimeDetailMedicalConditionEditor = true;
                    DetailMedicalConditionEditor.PatientMedicalConditionsGridViewModel = this;
                }

                return EditorViewModel;
            }
        }

        private Controller.IPatientModuleController PatientModuleController
        {
            get { return _patientController.Value; }
        }      

        #region Initialization

        public PatientMedicalConditionsGridViewModel(System.Func<Controller.IPatientModuleController> patientController,
                 Func<IDisDataHandler> disDataHandler)
            : base(typeof(PatientMedicalConditionsGridViewModel).Name)
        {
            // The factories are only wrapped here, so the controller and DIS handler are resolved
            // on first use rather than when this view model is built.
            _patientController = new System.Lazy<Controller.IPatientModuleController>(patientController);
            _disDataHandler = new Lazy<IDisDataHandler>(disDataHandler);
            _createMedicalCondition = new Microsoft.Practices.Prism.Commands.DelegateCommand(DoCreateDataContractCommand,
                CanCreateDataContract);

            // CanExecute reads CanExecuteDelete, which depends on the selected row; the
            // CurrentItem setter raises CanExecuteChanged so the delete button follows the
            // selection.
            _deleteMedicalCondition = new Microsoft.Practices.Prism.Commands.DelegateCommand(DoDeleteDataContractCommand,  delegate { return CanExecuteDelete; }                
                );
            // Typed on the row model so the grid passes the clicked row as the command parameter
            // to DoShowNoteCommand.
            _showNoteCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand<Container.Interface.Patient.IPatientMedicalConditionsGridViewItemModel>(DoShowNoteCommand);        
        }

        protected bool CanExecuteDelete
        {
            get
            {
                // With no selection there is nothing to delete.
                if (this.CurrentItem == null)
                    return false;
                else
                {
                    var rowDataContract = GetDataContract(this.CurrentItem); 
                    // Only rows whose System is Local can be deleted; a registry row, or a row
                    // whose contract lookup gives null, keeps the delete command disabled.
                    return rowDataContract != null && rowDataContract.System==InformationSystem.Local;
                }
            }
        }

        /// <summary>
        /// Method link the collection of Patient Medical conditions to the Binding proprety and allow refresh the
        /// grid view to display the collection of clinical information.  
        /// </summary>
        /// <param name="clinicalInformationDataContract"></param>    
        public void AssignBinding(ClinicalInformationDataContract clinicalInformationDataContract)
        {
            // Hides any open editor, since it may still hold a row of the previous clinical
            // information.
            IsShowEditor = false;
            CurrentClinicalInformationDataContract = clinicalInformationDataContract;

            // A null clinical information or a null condition collection yields an empty list, so
            // the grid is cleared rather than left with old rows.
            var medicalConditions = CurrentClinicalInformationDataContract != null && CurrentClinicalInformationDataContract.MedicalConditionCollection != null
              ?
               CurrentClinicalInformationDataContract.MedicalConditionCollection.ToList()
                : new MedicalConditionDataContract[] { }.ToList();

            AssignCollection(medicalConditions.ToArray<MedicalConditionDataContract>(), false);            
            // The registry profile is read after the local rows are in Binding, so registry items
            // can match local ones by DisNumber. With no clinical information, no profile is
            // read.
            var profile = clinicalInformationDataContract != null ? this.DisDataHandler.GetPatientProfile(clinicalInformationDataContract.ToDataContractBase()) : null;
            // A null profile makes LoadDisMedicalCondition return at once, leaving only the local
            // rows.
            this.LoadDisMedicalCondition(profile);
            // Makes the view re-read ItemCollection so sort, grouping and filter are applied to
            // the new rows.
            RaisePropertyChanged(() => ItemCollection);
        }

        [JustInTimeAssemblyPartsLoad(false)]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Based on UI/UX")]
        public void RefreshGrid()
        {
            // Works on a clone, so the row's own contract changes only through
            // SetCurrentMedicalCondition below.
            var medicalConditionContract = (MedicalConditionDataContract)GetDataContract(this.CurrentItem).Clone();
            // A duplicate is another non-inactive row with the same Name but a different UniqueId.
            // Example: two active rows named Asthma with different ids make the count 1, so the
            // current one is flagged; if either is Inactive, nothing happens.
            if (this.Binding != null &&
                medicalConditionContract.Status != ClinicalInformationItemStatus.Inactive &&
                this.Binding.Count(d => d.Name == medicalConditionContract.Name &&
                     GetDataContract(d).UniqueId != medicalConditionContract.UniqueId &&
                   !(GetDataContract(d).Status == ClinicalInformationItemStatus.Inactive)) > 0)
            {

                // The message box is tied to the active workflow's InstanceId, or to Guid.Empty
                // when no workflow is active; its only button is Ok and its callback does nothing.
                var responsiveServicesMessageBoxArgument =
                    new MessageBoxArgument(ViewModelFactory.ApplicationContext.ActiveWorkflow != null ? ViewModelFactory.ApplicationContext.ActiveWorkflow.InstanceId : Guid.Empty,
                        new UIMessageBoxViewModel(Guid.NewGuid(),
                            new List<WorkflowMessageBoxButtonDataContract> {
                                            new WorkflowMessageBoxButtonDataContract { Key = "Ok", Caption = new SoftwareLanguageDictionary("Ok", "Ok") }
                            },
                            new SoftwareLanguageDictionary(string.Empty, string.Empty), new SoftwareLanguageDictionary("Duplication de la condition médicale [" + medicalConditionContract.Name + "] a été trouvée", "Duplicated medical condition found [" + medicalConditionContract.Name + "] already exists in this profile."), null, (r, p, m) =>
                            {
                            },
                        null));
                // Without a parent clinical information view model no message is shown, but the
                // row is still set Inactive below.
                if (PatientClinicalInformationViewModel != null)
                {
                    PatientClinicalInformationViewModel.ShowMessageBox(responsiveServicesMessageBoxArgument);
                }
                // The duplicated row is made Inactive instead of removed, so with IncludeInactive
                // off the filter hides it.
                medicalConditionContract.Status = ClinicalInformationItemStatus.Inactive;
                CurrentItem.SetCurrentMedicalCondition(medicalConditionContract);
            }
            // Both notifications are raised even when no duplicate is found, so the grid re-reads
            // after any edit.
            RaisePropertyChanged(() => Binding);
            RaisePropertyChanged(() => ItemCollection);
        }
        #endregion

        #region Local Methods
        /// <summary>
        /// Initialize the volet in the detail right zone.
        /// </summary>
        /// <param name="binding"></param>
        [JustInTimeAssemblyPartsLoad(false)]
        private void InitializeDetailView(MedicalConditionDataContract binding, bool newOne)
        {
            // For a new item, the names of every non-inactive row are passed to the editor; for an
            // existing item an empty array is passed.
            string[] existingMedicalCondition = newOne ? Binding.Where(d => GetDataContract(d).Status != ClinicalInformationItemStatus.Inactive).Select(dataModel => GetDataContract(dataModel).Name).ToArray<string>() : new string[] { };
            // The editor always receives a single-element array holding the given contract.
            DetailMedicalConditionEditor.SetCurrentMedicalConditions(new MedicalConditionDataContract[] { binding }, newOne, existingMedicalCondition);
            IsShowEditor = true;
        }

        public bool IsDeleteVisible
        {
            get
            {                
                // Delete is shown in Quebec, or anywhere when DIS is not activated.
                return ViewModelFactory.ApplicationContext.ActiveProvince == EnumCanadaProvince.Quebec || !this.ViewModelFactory.ApplicationContext.IsDisActivated();
            }
        }

        public bool IsDisActivatedAndRegionIsNotQC
        {
            get
            {
                // Drives grouping by SystemName in ItemCollection, which applies only outside
                // Quebec with DIS on.
                return this.IsDisActivated && this.ViewModelFactory.ApplicationContext.ActiveProvince != EnumCanadaProvince.Quebec;
            }
        }


        private void LoadDisMedicalCondition(DisProfileDataContract disProfile)
        {
            // With no profile or no condition list, the grid keeps only what is already in
            // Binding.
            if (disProfile == null || disProfile.MedicalConditions == null)
                return;                           
           
            
            foreach (var medicalCondition in disProfile.MedicalConditions)
            {
                // A registry condition matches only a Local row with the same DisNumber; DIS rows
                // are not matched, which is why RefreshDisProfile removes them before calling
                // this.
                var item = this.Binding.FirstOrDefault(p => GetDataContract(p).DisNumber == medicalCondition.DisNumber && GetDataContract(p).System==InformationSystem.Local);

                if (item == null)
                {
                    // No matching local row: the registry condition becomes its own grid row
                    // through CreateDataModel.
                    var m = CreateDataModel(medicalCondition);
                    this.Binding.Add(m);
                }
                else
                {
                    var rowDataContract = GetDataContract(item);
                    // A match keeps the local row but takes the registry's responsible, service
                    // location and entry date, and merges the registry note into the local note.
                    rowDataContract.Responsible = medicalCondition.Responsible;
                    rowDataContract.ServiceLocationAddress = medicalCondition.ServiceLocationAddress;
                    rowDataContract.DataEnterDate = medicalCondition.DataEnterDate;
                    rowDataContract.Note = rowDataContract.Note.MergeExternal(medicalCondition.Note);
                    // Refreshes the row model so the grid shows the fields just copied into its
                    // contract.
                    item.RefreshDataModel();
                }
            }

        }

        protected ClinicalInformationDataContract CurrentClinicalInformationDataContract { get; set; }

        public override Container.Interface.Patient.IPatientMedicalConditionsGridViewItemModel CurrentItem
        {
            get
            {
                return base.CurrentItem;
            }

            set
            {
                base.CurrentItem = value;
                // Re-evaluates CanExecuteDelete, since deletability depends on the selected row's
                // System.
                _deleteMedicalCondition.RaiseCanExecuteChanged();
            }
        }

        public ListCollectionView ItemCollection
        {
            get
            {
                if (_itemCollection == null)
                {
                    _itemCollection = new ListCollectionView(Binding);
                }

				// Sort descriptions are cleared before adding, otherwise each read of this
				// property would stack duplicate sort keys.
				_itemCollection.SortDescriptions.Clear();
				// Rows sort by SystemName descending first, then by BindingName ascending within
				// each system.
				_itemCollection.SortDescriptions.Add(new SortDescription("SystemName", ListSortDirection.Descending));
                _itemCollection.SortDescriptions.Add(new SortDescription("BindingName", ListSortDirection.Ascending));

                if (_itemCollection.GroupDescriptions != null)
                {
                    // Groups are cleared on every read so toggling the DIS or province state does
                    // not leave an old grouping behind.
                    _itemCollection.GroupDescriptions.Clear();

                    if (this.IsDisActivatedAndRegionIsNotQC)
                    {
                        _itemCollection.GroupDescriptions.Add(new PropertyGroupDescription("SystemName"));
                    }
                }

                // Reassigning Filter makes the view re-evaluate its rows, which is how an
                // IncludeInactive change takes effect once ItemCollection is re-read.
                _itemCollection.Filter = item =>
                {
                    var viewModel = item as PatientMedicalConditionsGridViewItemModel;
                    // Objects that are not the concrete row model type are always hidden.
                    if (viewModel == null)
                        return false;

                    bool include = true;

                    if (!IncludeInactive)
                    {
                        // With IncludeInactive off, only rows whose status is exactly Active are
                        // shown; any other status is hidden.
                        include = (viewModel.Binding.Status == ClinicalInformationItemStatus.Active);
                    }

                    return include;
                };

                return _itemCollection;
            }
        }

        public bool IsShowEditor
        {
            get
            {
                return _isShowEditor;
            }
            set
            {
                _isShowEditor = value;
                RaisePropertyChanged(() => IsShowEditor);
            }
        }

        public bool IsShowNoteEditor
        {
            get
            {
                return _isShowNoteEditor;
            }
            set
            {
                _isShowNoteEditor = value;
                RaisePropertyChanged(() => IsShowNoteEditor);
            }
        }

        public virtual bool IncludeInactive
        {
            get { return _includeInactive; }
            set
            {
                _includeInactive = value;
                RaisePropertyChanged(() => IncludeInactive);
                // Raising ItemCollection makes the view read the getter again, which reinstalls
                // the filter with the new flag.
                RaisePropertyChanged(() => ItemCollection);
            }
        }
        #endregion

        #region Commands Properties

        public ICommand ShowNoteCommand
        {
            get { return _showNoteCommand; }
        }

        public ICommand CreateItem
        {
            get { return _createMedicalCondition; }
        }

        public Microsoft.Practices.Prism.Commands.DelegateCommand DeleteMedicalContition
        {
            get { return _deleteMedicalCondition; }
        }

        #endregion

        #region Command Methods
    

        #region show note command
        /// <summary>
        /// Do the transfer of the medical condition selected in the editor
        /// </summary>
        /// <param name="item"></param>
        private void DoShowNoteCommand(Container.Interface.Patient.IPatientMedicalConditionsGridViewItemModel item)
        {
            // The clicked row becomes current first so later reads of CurrentItem and the delete
            // command state refer to it.
            CurrentItem = item;
            // The command toggles: with the editor hidden it opens on a clone of the row; with it
            // shown it only closes it, leaving the row untouched.
            if (!IsShowEditor)
            {
                var medicalConditameer = (MedicalConditionDataContract)GetDataContract(this.CurrentItem).Clone();
                InitializeDetailView(medicalConditameer, false);
                this.CurrentItem = item;
            }
            else
                IsShowEditor = false;

        }
        #endregion

        #region create medical condition command

        public void RefreshPatientHeader()
        {
            // Skipped while Loading, so bulk loads in SetCurrentMedicalConditions do not refresh
            // the header on their own.
            if (PatientClinicalInformationViewModel != null && !Loading)
            {
                PatientClinicalInformationViewModel.RefreshPatientHeader();
            }
        }

        public bool CanCreateDataContract()
        {
            // Creation is allowed when there is no active patient or the active patient is not
            // deceased.
            return ViewModelFactory.ApplicationContext.ActivePatient == null || !ViewModelFactory.ApplicationContext.ActivePatient.IsDeceased();                
        }

        /// <summary>
        /// Initialize a new medical condition
        /// </summary>
        [JustInTimeAssemblyPartsLoad(false)]
        protected void DoCreateDataContractCommand()
        {
            // Same toggle as DoShowNoteCommand: a second press closes the editor instead of
            // starting another new item.
            if (!IsShowEditor)
            {                
                // A new condition starts Active with an empty item code, and is flagged new so the
                // editor gets the list of existing names.
                InitializeDetailView(new MedicalConditionDataContract { ItemCode = new DataContractBase(), Status = ClinicalInformationItemStatus.Active }, true);
            }
            else
                IsShowEditor = false;            
        }
        
        public void DoSave(MedicalConditionDataContract[] medicalConditionsDataContract, bool isNewOne)
        {
            // Closes the editor before the rows change so the grid is shown with the saved result.
            IsShowEditor = false;

            if (isNewOne)
            {        
                // For a new item every contract in the array is added.
                AddRange(medicalConditionsDataContract);                                  
            }
            else if (medicalConditionsDataContract.Any())
            {
                // For an edit only the first contract is applied; an empty array updates nothing.
                UpdateItem(medicalConditionsDataContract.First());
            }
           
            // Clears the editor's contracts and name list so the next open starts from nothing.
            DetailMedicalConditionEditor.SetCurrentMedicalConditions(null, false, new string[] { });
            RaisePropertyChanged(() => ItemCollection);
            // Refreshes the header after the save, unless a load is in progress.
            RefreshPatientHeader();
        }

        public void DoCancel()
        {
            // The editor worked on a clone, so closing it and clearing its contents discards the
            // edits without touching the grid row.
            IsShowEditor = false;
            DetailMedicalConditionEditor.SetCurrentMedicalConditions(null, false, new string[] { });                     
        }

        #endregion

        #region Remove medical condition command

        /// <summary>
        /// remove the medical condition selected in the data grid
        /// </summary>
        protected void DoDeleteDataContractCommand()
        {
            // Deletes the selected row; the delete command only enables when that row is Local.
            DeleteItem(CurrentItem);
            RaisePropertyChanged(() => ItemCollection);
            RefreshPatientHeader();
        }

        #endregion

        #endregion

        #region Methods

        protected override Container.Interface.Patient.IPatientMedicalConditionsGridViewItemModel CreateDataModel(MedicalConditionDataContract dataContract)
        {
            var itemEditor = new PatientMedicalConditionsGridViewItemModel();
            // The row keeps a reference back to this grid view model.
            itemEditor.PatientMedicalConditionsGridViewModel = this;
            // Links the row model to its contract so GetDataContract can return it later.
            RegisterDataModel(itemEditor, dataContract);
            return itemEditor;
        }

        public Infrastructure.DataContract.CDM.MedicalConditionDataContract GetMedicalCondition(Infrastructure.DataContract.DataContractBase medicalConditionUniqueId)
        {
            // Reads through the patient controller, which is resolved on first use.
            return PatientModuleController.ReadMedicalCondition(medicalConditionUniqueId);
        }
        #endregion

        #region Event

        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // Every navigation request reports this view model as a target.
            return true;
        }

        #endregion

        #region IPatientMedicalConditionsGridViewModel Members

        public void SetCurrentMedicalConditions(MedicalConditionDataContract[] medicalConditionsDataContract)
        {
            // Active is off and Loading on while rows are replaced, so RefreshPatientHeader is
            // skipped during the load.
            Active = false;
                this.Loading = true;
            // Dirty flags are cleared first so rows loaded here do not start out marked changed.
            this.ClearDirtyFlags();

            IsShowEditor = false;
            AssignCollection(medicalConditionsDataContract, false);        
            RaisePropertyChanged(() => ItemCollection);

            (CreateItem as Microsoft.Practices.Prism.Commands.DelegateCommand).RaiseCanExecuteChanged();
            Active = true;
            this.Loading = false;

        }
        #endregion

        #region Overriden Methods

            /// <summary>
            /// Refresh the patient medical conditions from the given dis profile
            /// </summary>
            /// <param name="disProfileDataContract"></param>
        public void RefreshDisProfile(DisProfileDataContract disProfileDataContract)
        {
            // A profile for another KeyIdentifier is ignored; a null profile passes, removes the
            // DIS rows, then adds nothing.
            if (disProfileDataContract!=null && disProfileDataContract.UniqueId != this.KeyIdentifier)
                return;

            // Only DIS rows are removed here. Local rows, including those that took registry
            // fields from an earlier load, stay and are matched again by DisNumber.
            var medicalConditionLocals = this.Binding.Where(gridViewitem => GetDataContract(gridViewitem).System == InformationSystem.DIS).ToList();

            // The rows are copied to a list first so Binding is not changed while it is being
            // enumerated.
            foreach (var medicalConditionLocal in medicalConditionLocals)
            {
                //Clean all non-local ones
                this.Binding.Remove(medicalConditionLocal);
            }
            // Reloads the profile: unmatched registry rows are added again and matching Local rows
            // get their fields refreshed.
            LoadDisMedicalCondition(disProfileDataContract);
                        
        }

        public void RefreshSynchronizeDisPatient(List<Container.Interface.Patient.IDifferenceItemViewModel<ClinicalInformationItemDataContract>> medicalConditionDifferences)
        {
            if (medicalConditionDifferences.Count > 0)
            {
                foreach (var medicalConditionDifference in medicalConditionDifferences)
                {
                    // Only differences with RemoteChecked or LocalChecked set change the grid;
                    // others are left as they are.
                    if (medicalConditionDifference.RemoteChecked)
                    {
                        // The destination holds the registry side of the difference.
                        var medicalCondition = (DisMedicalConditionDataContract)medicalConditionDifference.Destination;

                        // No local source means the remote item is new. It is copied in as a local
                        // item, and the DIS row with the same DisNumber is then deleted so it
                        // does not show twice.
                        if (medicalConditionDifference.Source == null)
                        {
                            var newObject = new MedicalConditionDataContract();
                            ((MedicalConditionDataContract)medicalCondition).Clone(newObject);
                            // The note is imported rather than copied with the rest of the
                            // contract.
                            newObject.Note = medicalCondition.Note.Import();

                            // The new local row is added before the DIS row is deleted, so the
                            // condition stays in the grid throughout.
                            this.AddItem(newObject, true, false);


                            // Only a DIS row with the same DisNumber is removed; local rows are
                            // left alone.
                            var itemEditors = this.Binding.FirstOrDefault(item => GetDataContract(item).DisNumber == medicalCondition.DisNumber
                                                                                && GetDataContract(item).System == InformationSystem.DIS);
                            if (itemEditors != null)
                            {

                                this.DeleteItem(itemEditors);
                            }
                        }
                        else
                        {
                            // An existing source means a Local row with the same DisNumber is
                            // expected; it is overwritten with the registry values.
                            var itemEditors = this.Binding.Where(item => GetDataContract(item).DisNumber == medicalCondition.DisNumber
                                                                                    && GetDataContract(item).System == InformationSystem.Local).First();

                            var rowDataContract = GetDataContract(itemEditors);
                            ((MedicalConditionDataContract)medicalCondition).Clone(rowDataContract);
                            itemEditors.RefreshDataModel();
                            // Marks the overwritten row as changed in the grid.
                            itemEditors.SetDirtyRow();

                        }
                    }
                    else if (medicalConditionDifference.LocalChecked && medicalConditionDifference.Source != null)
                    {
                        // Tag medication to display border

                        var itemEditor = this.Binding.FirstOrDefault(item => GetDataContract(item).UniqueId == medicalConditionDifference.Source.UniqueId);
                        // LocalChecked keeps the local row as it is and only marks it, found by
                        // the source's UniqueId, as dirty.
                        if (itemEditor != null)
                            itemEditor.SetDirtyRow();
                    }
                }
            }
        }

        public void DoAddMedicalCondition()
        {
            // Uses the same toggle as the create command, so calling it while the editor is open
            // closes it.
            DoCreateDataContractCommand();
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // Any navigation into this view model is rejected with a deprecated-request exception
            // naming this type and the request type.
            throw new Infrastructure.Common.Exception.RequestNavigateDeprecatedException(this.GetType(), requestType.ToString());
        }



        public void AssignDataContext(ref MedicalConditionDataContract[] dataContract)
        {
            // A null or empty Binding writes back an empty array rather than null.
            if (this.Binding == null || !(Binding.Any()))
            {
                dataContract = new MedicalConditionDataContract[] { };
                return;
            }
            // Every row's contract is returned, local and DIS alike.
            var medicalConditions = Binding.Select(mc => new { mc, rowDataContract = GetDataContract(mc) }).Select(a => a.rowDataContract).ToList();

            // Each row's note is passed to the container's SelectLocalNote before the array is
            // handed back.
            medicalConditions.ForEach(item => ContainerViewModel.SelectLocalNote(item.Note));

            // The result goes back through the ref parameter, replacing the caller's array.
            dataContract = medicalConditions.ToArray();
        }
        #endregion


        #region IPatientClinicalInformationChildViewModel Members

        /// <summary>
        /// Parent that shows message boxes and refreshes the patient header; when null, both steps
        /// are skipped.
        /// </summary>
        public Container.Interface.Patient.IPatientClinicalInformationViewModel PatientClinicalInformationViewModel
        {
            get;
            set;
        }

        #endregion
    }
}
