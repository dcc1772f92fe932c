/*
 * Holds a patient's professional services in a grid, where locally entered records sit beside
 * records taken from an external DIS profile. SetProfessionalServiceGridData loads an array into
 * the inherited Binding. ProfessionalServiceGridRefresh then applies synchronization differences
 * and a DIS profile: previously shown DIS rows are replaced, and local rows with a matching
 * DisNumber are updated in place. The create and show-note commands toggle a shared editor, and
 * DoSave or DoCancel close it again. AssignDataContext hands back only the Local rows.
 */
namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    using ViewModelService;
    using ViewModelService.Converter;
    using ViewModel;
    using Container.Interface;
    using Container.Interface.Patient;
    using DataContract.Patient;
    using DataContract.Patient.Enum;
    using DataContract.Note;
    using Infrastructure.Common.Exception;

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Data;
    using System.Windows.Input;
    using Container;
    using Context;
    using DataContract.DIS;
    using Infrastructure.DataContract;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Regions;
    using ViewModelService.Navigation;
    using ViewModelService.Persistence;
    using ViewportManager;

    [TypeConverter(typeof(ViewModelConverter<PatientDetailProfessionalsServicesViewModel, IPatientDetailProfessionalsServicesViewModel>))]
    public class PatientDetailProfessionalsServicesViewModel : GridViewModel<IPatientDetailProfessionalServiceGridViewItemModel, IPatientDetailProfessionalsServicesEditorViewModel, PatientProfessionalServiceDataContract>,IPatientDetailProfessionalsServicesViewModel
    {
        /// <summary>
        /// Created on the first read of ItemCollection and reused afterwards, so the view always
        /// wraps the same Binding instance.
        /// </summary>
        private ListCollectionView _itemCollection;
        private bool _isShowEditor;
        private bool _isShowNoteEditor;
        private readonly ICommand _showNoteCommand;
        private readonly DelegateCommand _deleteProfessionalService;
        private readonly ICommand _createProfessionalService;
        /// <summary>
        /// Exposes the inherited EditorViewModel under this name; the constructor depends on it
        /// already existing once the base constructor has run.
        /// </summary>
        public IPatientDetailProfessionalsServicesEditorViewModel DetailProfessionalServiceConditionEditor
        {
            get
            {
                return EditorViewModel;
            }
        }

        public PatientDetailProfessionalsServicesViewModel()
            :base(typeof(PatientDetailProfessionalsServicesViewModel).Name)
        {
            // Enablement comes from CanDelete, which is re-evaluated each time CurrentItem is set.
            _deleteProfessionalService = new DelegateCommand(DoDeleteDataContractCommand, () => CanDelete);
            _createProfessionalService = new DelegateCommand(DoCreateDataContractCommand);            
            // Gives the editor a back-reference to this grid.
            DetailProfessionalServiceConditionEditor.ParentPatientDetailProfessionalsServicesViewModel = this;
            _showNoteCommand = new DelegateCommand<IPatientDetailProfessionalServiceGridViewItemModel>(DoShowNoteCommand);
        }

        /// <summary>
        /// Only rows whose contract comes from InformationSystem.Local can be deleted, so rows
        /// imported from a DIS profile stay read-only here.
        /// </summary>
        public virtual bool CanDelete
        {
            get
            {
                if (CurrentItem == null)
                {
                    return false;
                }

                var dataContract = GetDataContract(CurrentItem);

                return dataContract != null && dataContract.System == InformationSystem.Local;
            }
        }

        private void OnDisplayDisProfileEvent(DisProfileDataContract disProfile)
        {
            // A profile belonging to another patient is ignored. A null profile passes this guard,
            // so existing DIS rows are removed and the load step then returns at once.
            if (disProfile != null && disProfile.UniqueId != KeyIdentifier)
            {
                return;
            }

            // The matching rows are collected into a list before removal so that Binding is not
            // changed while it is being enumerated.
            var deletedProfessionalServices = Binding.Select(gridViewItem => new { gridViewItem, dataContract = GetDataContract(gridViewItem) })
                .Where(a => a.dataContract is DisPatientProfessionalServiceDataContract)
                .Select(a => a.gridViewItem).ToList();
            deletedProfessionalServices.ForEach(item => Binding.Remove(item));

            LoadPatientProfessionalService(disProfile);
        }

        private void LoadPatientProfessionalService(DisProfileDataContract disProfile)
        {
            if (disProfile == null || disProfile.ProfessionalServices == null) return;
            // Each element is cast to DisPatientProfessionalServiceDataContract, so an element of
            // any other type throws an InvalidCastException.
            foreach (DisPatientProfessionalServiceDataContract professionalService in disProfile.ProfessionalServices)
            {
                // Looks for a Local row with the same DisNumber; if several match, only the first
                // is updated.
                var professionalServiceViewModel =
                    Binding.Select(gridViewItem => new {gridViewItem, dataContract = GetDataContract(gridViewItem)})
                        .Where(
                            a =>
                                a.dataContract.DisNumber == professionalService.DisNumber &&
                                a.dataContract.System == InformationSystem.Local)
                        .Select(a => a.gridViewItem)
                        .FirstOrDefault();

                // With no Local match, the DIS record becomes a new row. Otherwise its responsible
                // party, service location and note are copied onto the existing local contract.
                if (professionalServiceViewModel == null)
                {
                    Binding.Add(CreateDataModel(professionalService));
                }
                else
                {
                    var dataContract = GetDataContract(professionalServiceViewModel);
                    dataContract.Responsible = professionalService.Responsible;
                    
                    dataContract.ServiceLocationAddress = professionalService.ServiceLocationAddress;

                    // The external note is combined with the existing one through MergeExternal
                    // instead of overwriting it.
                    dataContract.Note = dataContract.Note.MergeExternal(professionalService.Note);
                    professionalServiceViewModel.PatientDetailProfessionalServiceItemRefresh(false, true);
                }
            }
        }

        /// <summary>
        /// Refreshes every row whose UniqueId matches a difference's Source, but only where the
        /// local side was chosen. An empty list changes nothing; a null list would throw on Count,
        /// which ProfessionalServiceGridRefresh avoids by checking for null.
        /// </summary>
        public void OnSynchronizeDisPatientEvent(List<IDifferenceItemViewModel<PatientProfessionalServiceDataContract>> professionalServiceDifferences)
        {
            if (professionalServiceDifferences.Count > 0)
            {
                foreach (var professionalServiceDifference in professionalServiceDifferences)
                {
                    if (professionalServiceDifference.LocalChecked && professionalServiceDifference.Source != null)
                    {
                        var item = Binding.Select(gridViewItem => new {gridViewItem, dataContract = GetDataContract(gridViewItem)})
                            .Where(a => a.dataContract.UniqueId == professionalServiceDifference.Source.UniqueId)
                            .Select(a => a.gridViewItem)
                            .FirstOrDefault();

                        if (item != null)
                        {
                            item.PatientDetailProfessionalServiceItemRefresh(true, false);
                        }
                    }
                }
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


                // The filter and grouping are rebuilt on every read. The filter keeps only items
                // that TypeDescriptor can convert to the concrete grid item model.
                _itemCollection.Filter = item =>
                {
                    TypeConverter professionalServiceConverter = TypeDescriptor.GetConverter(typeof(PatientDetailProfessionalServiceGridViewItemModel));
                    var professionalServiceModel = professionalServiceConverter.ConvertFrom(item) as PatientDetailProfessionalServiceGridViewItemModel;

                    if(professionalServiceModel == null)
                    {
                        return false;
                    }

                    return true;
                };

                if (_itemCollection.GroupDescriptions != null)
                {
                    // Clearing first keeps repeated reads from stacking duplicate groupings. Rows
                    // are grouped by SystemName only while DIS is activated.
                    _itemCollection.GroupDescriptions.Clear();
                    if (ViewModelFactory.ApplicationContext.IsDisActivated())
                    {
                        _itemCollection.GroupDescriptions.Add(new PropertyGroupDescription("SystemName"));
                    }
                }

                return _itemCollection;
            }
        }

        public override IPatientDetailProfessionalServiceGridViewItemModel CurrentItem 
        {
            get
            {
                return base.CurrentItem;
            }
            set
            {
                base.CurrentItem = value;
                // Lets bound controls re-query whether the newly selected row is deletable.
                _deleteProfessionalService.RaiseCanExecuteChanged();
            }
        }

        private void InitializeDetailView(PatientProfessionalServiceDataContract currentProfessionalToEdit, bool newOne)
        {
            // The editor receives the result of Clone rather than the grid's contract, so edits
            // reach the row only through DoSave.
            DetailProfessionalServiceConditionEditor.SetPatientDetailProfessionalsServicesEditorData(newOne, currentProfessionalToEdit.Clone() as PatientProfessionalServiceDataContract);
            IsShowEditor = true;         
        }

        public bool IsProfessionalServiceEnable
        {
            get
            {
                return ViewModelFactory.ApplicationContext.IsDisActivated();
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
                // The equality check suppresses redundant notifications. IsShowNoteEditor below
                // raises its notification on every set.
                if (value == _isShowEditor) return;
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

        public ICommand ShowNoteCommand
        {
            get
            {
                return _showNoteCommand;
            }
        }

        public DelegateCommand DeleteItemCommand
        {
            get
            {
                return _deleteProfessionalService;
            }
        }

        protected void DoDeleteDataContractCommand()
        {
            DeleteItem(CurrentItem);
        }

        public ICommand CreateItem
        {
            get
            {
                return _createProfessionalService;
            }
        }

        /// <summary>
        /// Works as a toggle. If the editor is closed, it opens on the given row as an existing
        /// item (newOne false); if it is open, it closes.
        /// </summary>
        private void DoShowNoteCommand(IPatientDetailProfessionalServiceGridViewItemModel item)
        {
            CurrentItem = item;
            if (IsShowEditor == false)
            {
                 InitializeDetailView(GetDataContract(CurrentItem).Clone() as PatientProfessionalServiceDataContract, false);
                 // CurrentItem is assigned again after the editor has opened.
                 CurrentItem = item;
                return;
            }
            IsShowEditor = false;
        }

        protected void DoCreateDataContractCommand()
        {
            // Also a toggle. The new contract starts as Active, with ConsultationTime and
            // DataEnterDate both set to the current UTC time.
            if (IsShowEditor == false)
            { 
                InitializeDetailView(new PatientProfessionalServiceDataContract { ConsultationTime = DateTime.UtcNow, Status = ClinicalInformationItemStatus.Active, DataEnterDate = DateTime.UtcNow}, true);
                return;
            }
            IsShowEditor = false;
        }

        public override void DoSave(Presentation.Container.Event.ModalResult<PatientProfessionalServiceDataContract> modalResult)
        {
            // The editor is hidden first. IsNewOne then decides whether the data is added as a new
            // row or applied to an existing one.
            IsShowEditor = false;
            if (modalResult.IsNewOne == true)
            {
                Add(modalResult.Data);
            }
            else
            {
                UpdateItem(modalResult.Data);
            }
            // Resets the editor data. The two notifications make bindings read ItemCollection
            // again, which reapplies the filter and grouping.
            DetailProfessionalServiceConditionEditor.SetPatientDetailProfessionalsServicesEditorData(false, null);
            RaisePropertyChanged(() => Binding);
            RaisePropertyChanged(() => ItemCollection);
        }

        /// <summary>
        /// Cancelling only resets and hides the editor, so the grid is left untouched.
        /// </summary>
        public override void DoCancel(Presentation.Container.Event.ModalResult<PatientProfessionalServiceDataContract> modalResult)
        {
            DetailProfessionalServiceConditionEditor.SetPatientDetailProfessionalsServicesEditorData(false, null);
            IsShowEditor = false;
        }

        /// <summary>
        /// Differences are applied before the profile, and either argument may be null, in which
        /// case that step is skipped.
        /// </summary>
        public void ProfessionalServiceGridRefresh(List<IDifferenceItemViewModel<PatientProfessionalServiceDataContract>> professionalServiceDifferences, DisProfileDataContract disProfile)
        {
            if (professionalServiceDifferences != null)
            {
                OnSynchronizeDisPatientEvent(professionalServiceDifferences);
            }
            if (disProfile != null)
            {
                OnDisplayDisProfileEvent(disProfile);
            }
        }

        public void SetProfessionalServiceGridData(PatientProfessionalServiceDataContract[] professionalServices)
        {
            // Active is false and Loading is true for the duration of the assignment, and dirty
            // flags are cleared beforehand, so the load itself does not count as a user change.
            Active = false;
            Loading = true;

            ClearDirtyFlags();

            IsShowEditor = false;

            AssignCollection(professionalServices, false);

            RaisePropertyChanged(() => Binding);
            RaisePropertyChanged(() => ItemCollection);

            Active = true;
            Loading = false;
        }
        /// <summary>
        /// Both navigation overrides throw RequestNavigateDeprecatedException; this view model
        /// receives its data through SetProfessionalServiceGridData and
        /// ProfessionalServiceGridRefresh instead.
        /// </summary>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        protected override Pharmacy.Presentation.ViewModelService.Navigation.NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        /// <summary>
        /// Writes the result through the ref parameter. A null or empty Binding yields an empty
        /// array; otherwise the result holds only the Local contracts, after each one's note has
        /// been passed to ContainerViewModel.SelectLocalNote.
        /// </summary>
        public void AssignDataContext(ref PatientProfessionalServiceDataContract[] dataContract)
        {
            if (Binding == null || !Binding.Any())
            {
                dataContract = new PatientProfessionalServiceDataContract[0];
                return;
            }

            var professionalServices = Binding.Select(professionalServiceModel => new { professionalServiceModel, rowDataContract = GetDataContract(professionalServiceModel) })
                .Where(a => a.rowDataContract.System == InformationSystem.Local)
                .Select(a => a.rowDataContract).ToList();

            professionalServices.ForEach(service => ContainerViewModel.SelectLocalNote(service.Note));  

            dataContract = professionalServices.ToArray();
        }
    }
}
