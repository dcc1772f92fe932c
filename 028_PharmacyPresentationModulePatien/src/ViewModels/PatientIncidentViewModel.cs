/*
 * Shows a patient's incidents in a grid sorted newest first, hiding deleted ones, and handles the
 * add, edit, delete and prescription-link actions on them. SetCurrentIncidents loads the list. Add
 * and edit publish a smart popup event that carries a data contract. DoSave takes a modal result,
 * stores it through PatientComposite, updates the grid and the patient stash, and publishes a
 * change event through TaskManager. Delete marks an incident with a Deleted date and does not take
 * it out of Binding. RaiseBindingChanged is the refresh step that delete, save and the
 * IncludeDeleted setter share.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using Infrastructure.Common;
using Infrastructure.Common.Exception;
using Infrastructure.Common.Thread;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Event;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.Workflow;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    [TypeConverter(typeof(ViewModelConverter<PatientIncidentViewModel, IPatientIncidentViewModel>))]
    public class PatientIncidentViewModel : GridViewModel<IPatientIncidentsGridViewItemModel, IPatientIncidentEditorViewModel, PatientIncidentDataContract>, IPatientIncidentViewModel
    {
        // Variables

        private IPatientIncidentEditorViewModel _patientIncidentEditorViewModel;
        /// <summary>
        /// The Lazy wrapper defers calling the factory until WorkflowClientController is first
        /// read, which happens only when a prescription link is followed.
        /// </summary>
        private readonly Lazy<IWorkflowClientController> _workflowClientControllerFactory;
        /// <summary>
        /// Set only while SetCurrentIncidents runs, so that resetting IncludeDeleted there does not
        /// also trigger a full RaiseBindingChanged.
        /// </summary>
        private bool _isLoading;
        private ListCollectionView _itemCollection;

        #region Incident grid
        private bool _includeDeleted;
        // Commands
        private readonly DelegateCommand _addCommand;
        private readonly DelegateCommand<PatientIncidentsGridViewItemModel> _editCommand;
        private readonly DelegateCommand _deleteCommand;
        #endregion
                     
        // Public properties

        public IPatientDetailCompositeViewModel PatientComposite { get; set; }

        /// <summary>
        /// The first read takes the base EditorViewModel, sets this view model as its parent and
        /// caches it. Later reads return the cached instance.
        /// </summary>
        public IPatientIncidentEditorViewModel PatientIncidentEditorViewModel
        {
            get
            {
                if (_patientIncidentEditorViewModel != null)
                    return _patientIncidentEditorViewModel;

                _patientIncidentEditorViewModel = EditorViewModel;
                _patientIncidentEditorViewModel.ParentViewModel = this;

                return _patientIncidentEditorViewModel;
            }
        }

        private IWorkflowClientController WorkflowClientController
        {
            get { return _workflowClientControllerFactory.Value; }
        }

        // Constructors

        public PatientIncidentViewModel(Func<IWorkflowClientController> workflowClientControllerFactory)
            : base(typeof(PatientIncidentViewModel).Name)
        {
            _workflowClientControllerFactory = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);

            #region Incident grid commands
            _addCommand = new DelegateCommand(DoCreateDataContract);
            _editCommand = new DelegateCommand<PatientIncidentsGridViewItemModel>(DoEditDataContract);
            _deleteCommand = new DelegateCommand(DoDelete, CanDoDelete);
            #endregion

            RxNumberLinkedCommand = new DelegateCommand<PatientIncidentsGridViewItemModel>(RxNumberLinkedCommandExecute, RxNumberLinkedCommandCanExecute);
        }

        protected override bool IsNavigationTarget(NavigationRequestType requestType, Pharmacy.Presentation.ViewportManager.ViewParameterCollection parameterCollection)
        {
            return true;
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, Pharmacy.Presentation.ViewportManager.ViewParameterCollection parameterCollection)
        {
            // This always throws. Because IsNavigationTarget accepts every request, any navigation
            // routed here ends in this exception, so incidents must be supplied through
            // SetCurrentIncidents.
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        public void SetCurrentIncidents(PatientIncidentDataContract[] patientIncidents)
        {
            _isLoading = true;
            // A null array becomes an empty one. Incidents are ordered by IncidentDate, newest
            // first, before they are handed to AssignCollection.
            AssignCollection(patientIncidents != null ? patientIncidents.OrderByDescending(a => a.IncidentDate).ToArray() : new PatientIncidentDataContract[0], false);
            // Each load shows deleted incidents as hidden again. With _isLoading true, the setter
            // only raises IncludeDeleted, and the raises that follow refresh the rest.
            IncludeDeleted = false;
            RaisePropertyChanged(() => ItemCollection);
            RaisePropertyChanged(() => IsIncidentsTabVisible);
            RaisePropertyChanged(() => HasIncidents);
            _isLoading = false;
        }

        #region Incident grid
        public bool IsIncidentsTabVisible
        {
            // True when Binding has any item at all, deleted ones included. HasIncidents counts
            // only rows that pass the filter. For example, with two incidents that are both
            // deleted and IncludeDeleted false, this is true while HasIncidents is false.
            get { return Binding != null && Binding.Any(); }
        }

        public bool HasIncidents
        {
            get { return ItemCollection != null && ItemCollection.Count > 0; }
        }

        public ListCollectionView ItemCollection
        {
            get
            {
                // The view is built over Binding only once, on first access.
                if (_itemCollection == null)
                    _itemCollection = new ListCollectionView(Binding);

                // Every read rebuilds the sort and filter. Clearing first stops repeated reads
                // from stacking duplicate IncidentDate sort descriptions.
                _itemCollection.SortDescriptions.Clear();

                _itemCollection.SortDescriptions.Add(new SortDescription("IncidentDate", ListSortDirection.Descending));

                _itemCollection.Filter = item =>
                {
                    var prescriptionModel = item as PatientIncidentsGridViewItemModel;
                    if (prescriptionModel == null)
                        return false;

                    // Items that are not PatientIncidentsGridViewItemModel are always hidden. Rows
                    // whose contract has a Deleted date show only when IncludeDeleted is true.
                    return IncludeDeleted || !prescriptionModel.Binding.Deleted.HasValue;
                };

                return _itemCollection;
            }
        }

        public bool IncludeDeleted
        {
            get
            {
                return _includeDeleted;
            }
            set
            {
                _includeDeleted = value;
                RaisePropertyChanged(() => IncludeDeleted);

                if (!_isLoading)
                    RaiseBindingChanged();
            }
        }
       
        #endregion
      
        public DelegateCommand AddCommand
        {
            get { return _addCommand; }
        }

        public DelegateCommand<PatientIncidentsGridViewItemModel> EditCommand
        {
            get { return _editCommand; }
        }

        public DelegateCommand DeleteCommand
        {
            get { return _deleteCommand; }
        }

        private void DoCreateDataContract()
        {
            // The new contract is preset with the current patient's id only. Everything else is
            // left for the popup to fill.
            var adata = new PatientIncidentDataContract()
            {
                PatientUniqueId = PatientComposite.GetCurrentPatient().UniqueId,
            };
            var eventPublish = new ShowShellRibbonMenuSmartPopupEventWithData<PatientIncidentDataContract>
            {
                Show = true,
                SmartPopupType = Infrastructure.DataContract.Enum.ShellRibbonMenuSmartPopupType.PatientIncident,
                AdditionalData = adata
            };
            EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(eventPublish);
        }

        private void DoEditDataContract(PatientIncidentsGridViewItemModel obj)
        {
            var eventPublish = new ShowShellRibbonMenuSmartPopupEventWithData<PatientIncidentDataContract>
            {
                Show = true,
                SmartPopupType = Infrastructure.DataContract.Enum.ShellRibbonMenuSmartPopupType.PatientIncident,
                AdditionalData = GetDataContract(obj)
            };
            EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(eventPublish);
        }

        private bool CanDoDelete()
        {
            if (CurrentItem == null)
                return false;

            // Delete is enabled only when a row is selected and its incident is not already marked
            // deleted.
            return !GetDataContract(CurrentItem).Deleted.HasValue;
        }

        private void DoDelete()
        {
            if (CurrentItem == null)
                return;

            // After the composite delete, the local contract gets a Deleted timestamp in local
            // time. The RaiseBindingChanged refresh then hides the row unless IncludeDeleted is
            // set.
            PatientComposite.DeletePatientIncident(GetDataContract(CurrentItem));
            GetDataContract(CurrentItem).Deleted = DateTime.Now;

            RaiseBindingChanged();
            // The stash receives every incident in Binding, including the one just marked deleted.
            PatientComposite.UpdatePatientIncidentsInStash(Binding.Select(GetDataContract).ToArray());

            var args = new PatientIncidentChangeEvent
            {
                Incidents = Binding.Select(GetDataContract).ToArray(),
                PatientUniqueId = PatientComposite.GetCurrentPatient().UniqueId
            };
            // The event arguments are built before the task starts, so subscribers get the list as
            // it stood when delete finished.
            TaskManager.StartNew(x => EventManager.Publish(x.Data), new TaskParameter<PatientIncidentChangeEvent>(args));
        }

        public DelegateCommand<PatientIncidentsGridViewItemModel> RxNumberLinkedCommand { get; private set; }

        private bool RxNumberLinkedCommandCanExecute(PatientIncidentsGridViewItemModel viewItem)
        {
            if (viewItem == null)
                return false;

            var dataContract = GetDataContract(viewItem);

            // A link can be followed only for an incident that is not deleted and has a
            // PrescriptionRxUniqueId.
            if (dataContract.Deleted.HasValue || !dataContract.PrescriptionRxUniqueId.HasValue)
                return false;

            return true;
        }

        private void RxNumberLinkedCommandExecute(PatientIncidentsGridViewItemModel viewItem)
        {
            if (viewItem == null)
                return;

            var dataContract = GetDataContract(viewItem);
            // This opens the consultation with the prescription view instead of the patient file,
            // and forces selection of the incident's linked prescription.
            var param = new ConsultationPatientFileParameter(dataContract?.PatientUniqueId ?? Guid.Empty)
            {
                ShowPatientFile = false,
                ShowPrescription = true,
                PrescriptionIdentifier = dataContract.PrescriptionRxUniqueId,
                PrescriptionServiceUniqueId = Guid.Empty,
                ForceSelectionPrescription = true
            };

            WorkflowClientController.StartConsultationPatientFile(param);
        }

        private void RaiseBindingChanged()
        {
            // The selection is cleared because the selected row may now be filtered out. Clearing
            // it also makes CanDoDelete false until a new row is chosen.
            CurrentItem = null;
            RaisePropertyChanged(() => CurrentItem);
            RaisePropertyChanged(() => IsSelectedItem);
            RaisePropertyChanged(() => Binding);
            RaisePropertyChanged(() => ItemCollection);
            // Refresh reapplies the filter, so rows just marked deleted or newly added show up
            // correctly before HasIncidents and IsIncidentsTabVisible are re-read.
            ItemCollection.Refresh();
            RaisePropertyChanged(() => HasIncidents);
            RaisePropertyChanged(() => IsIncidentsTabVisible);
            DeleteCommand.RaiseCanExecuteChanged();
        }

        public void CreatePatientIncident()
        {
            DoCreateDataContract();
        }

        public override void DoSave(ModalResult<PatientIncidentDataContract> modalResult)
        {
            // The id returned by the composite is written back before the row is added or updated,
            // so new rows carry their stored id.
            modalResult.Data.UniqueId = PatientComposite.CreateOrUpdatePatientIncident(modalResult.Data);

            if (modalResult.IsNewOne)
                AddItem(modalResult.Data);
            else
                UpdateItem(modalResult.Data);

            // The stash gets the full current list after the add or update, with deleted incidents
            // included.
            PatientComposite.UpdatePatientIncidentsInStash(Binding.Select(GetDataContract).ToArray());

            RefreshViewWithBinding();
            RaiseBindingChanged();

            var args = new PatientIncidentChangeEvent
            {
                Incidents = Binding.Select(GetDataContract).ToArray(),
                PatientUniqueId = PatientComposite.GetCurrentPatient().UniqueId
            };
            // As with delete, the change event is published through TaskManager using a list
            // captured beforehand.
            TaskManager.StartNew(x => EventManager.Publish(x.Data), new TaskParameter<PatientIncidentChangeEvent>(args));
        }

        /// <summary>
        /// When Binding is null, the caller's array is left as it was. Otherwise it is replaced by
        /// the contracts of every row, deleted ones included.
        /// </summary>
        public void AssignDataContext(ref PatientIncidentDataContract[] dataContract)
        {
            if (Binding == null)
                return;

            #region Incident grid
            dataContract = Binding.Select(GetDataContract).ToArray();
            #endregion
        }

        public override IPatientIncidentsGridViewItemModel CurrentItem
        {
            get
            {
                return base.CurrentItem;
            }
            set
            {
                // Each change of selection re-evaluates whether delete is allowed, because
                // CanDoDelete depends on the selected row's Deleted value.
                base.CurrentItem = value;
                DeleteCommand.RaiseCanExecuteChanged();
            }
        }
    }
}
