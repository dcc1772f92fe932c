/*
 * Loads a patient's follow-up task items, filters and sorts them locally, and turns the user's
 * grid actions into published events or workflow calls. Data enters through LoadPatientTaskItems
 * (an asynchronous controller read) or SetCurrentTaskItemCollection. Both end in AssignCollection,
 * which keeps the raw array, applies IsTaskFiltered, orders the result by SelectedTaskItemSort,
 * fills in user names and replaces the bound grid collection. Each filter and sort setter calls
 * RefreshCollection, which reruns AssignCollection on the stored raw array unless a read is in
 * progress. Add, edit and delete do not change data here; they publish smart-popup or delete
 * events through EventManager. Virtual members let derived view models change visibility flags,
 * defaults, custom filters and excluded statuses.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Workflow;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewModelService.Event;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewModelService.Persistence;
using Pharmacy.Presentation.Module.Patient.PrismEvents;
using Pharmacy.Presentation.Workflow;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using Infrastructure.Common.Extension;
using TaskItemType = Pharmacy.DataContract.TaskItem.TaskItemType;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    [TypeConverter(typeof(ViewModelConverter<PatientTaskItemsViewModel, IPatientTaskItemsViewModel>))]
    public class PatientTaskItemsViewModel : ContainerViewModel, IPatientTaskItemsViewModel
    {
        #region Controllers

        /// <summary>
        /// Wraps the injected factory so the controller is created on first use and then reused.
        /// </summary>
        private readonly Lazy<IWorkflowClientController> _workflowClientControllerFactory;

        private IWorkflowClientController WorkflowClientController
        {
            get { return this._workflowClientControllerFactory.Value; }
        }

        private readonly Lazy<IPatientTaskItemController> _patientTaskItemControllerFactory;

        protected IPatientTaskItemController PatientTaskItemController
        {
            get { return this._patientTaskItemControllerFactory.Value; }
        }

        #endregion Controllers

        private bool _isTaskItemsTabVisible;
        private PatientTaskItemsGridViewItemModel _currentItem;
        private bool _isLoading;

        /// <summary>
        /// Runs SetDefaultFilters at the end, so StatusFilterList and the virtual
        /// ExcludedStatusFilter and SetCustomFilters are first reached here. An override of them
        /// therefore runs before any derived constructor body and may rely only on derived field
        /// initializers.
        /// </summary>
        public PatientTaskItemsViewModel(
            Func<IWorkflowClientController> workflowClientControllerFactory,
            Func<IPatientTaskItemController> patientTaskItemControllerFactory)
            : base(typeof(PatientTaskItemsViewModel).Name)
        {
            this._workflowClientControllerFactory = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);
            this._patientTaskItemControllerFactory = new Lazy<IPatientTaskItemController>(patientTaskItemControllerFactory);

            this.AddCommand = new DelegateCommand(this.AddCommandExecute);
            this.EditCommand = new DelegateCommand<PatientTaskItemsGridViewItemModel>(this.EditCommandExecute);
            // Delete is the only command with a can-execute check that is re-raised from here; the
            // CurrentItem setter raises it whenever the selection changes.
            this.DeleteCommand = new DelegateCommand(this.DoDelete, this.CanDoDelete);
            this.ViewCommand = new DelegateCommand<PatientTaskItemsGridViewItemModel>(this.ViewCommandExecute);
            this.NavigateToPrescriptionCommand = new DelegateCommand<PatientTaskItemsGridViewItemModel>(this.NavigateToPrescription, this.CanNavigateToPrescription);
            this.RefreshCommand = new DelegateCommand(this.RefreshCommandExecute);
            this.ResetFiltersCommand = new DelegateCommand(this.SetDefaultFilters);

            this.SetDefaultFilters();
        }

        /// <summary>
        /// Defaults for the plain patient grid; derived view models can override these to show the
        /// extra patient and product columns or to make the grid read-only.
        /// </summary>
        public virtual bool ShowPatient
        {
            get { return false; }
        }

        public virtual bool ShowProduct
        {
            get { return false; }
        }

        public virtual bool CanEdit
        {
            get { return true; }
        }

        /// <summary>
        /// Derived from CanEdit, so an override of CanEdit also flips this.
        /// </summary>
        public bool ViewOnly
        {
            get { return !CanEdit; }
        }

        #region Commands

        public DelegateCommand AddCommand { get; private set; }

        public DelegateCommand<PatientTaskItemsGridViewItemModel> EditCommand { get; private set; }

        public DelegateCommand DeleteCommand { get; private set; }

        public DelegateCommand<PatientTaskItemsGridViewItemModel> ViewCommand { get; private set; }

        public DelegateCommand RefreshCommand { get; private set; }

        public DelegateCommand ResetFiltersCommand { get; private set; }

        /// <summary>
        /// Builds a new follow-up task and asks the shell to open the task editor popup with it,
        /// rather than saving anything itself. The task is bound to the active patient only when
        /// one exists; otherwise PatientUniqueId keeps its default.
        /// </summary>
        protected void AddCommandExecute()
        {
            TaskItemDataContract taskItem = new TaskItemDataContract()
            {
                Type = TaskItemType.FollowUp,
            };

            if (this.ViewModelFactory.ApplicationContext.ActivePatient != null)
            {
                taskItem.PatientUniqueId = this.ViewModelFactory.ApplicationContext.ActivePatient.UniqueId;
            }

            // Runs after the patient id is set, so an override sees it and can also replace it.
            SetDefaultValues(taskItem);

            ShowShellRibbonMenuSmartPopupEvent smartPopupEvent = new ShowShellRibbonMenuSmartPopupEventWithData<TaskItemDataContract>
            {
                Show = true,
                SmartPopupType = ShellRibbonMenuSmartPopupType.TaskItemEditor,
                AdditionalData = taskItem
            };
            this.EventManager.Publish(smartPopupEvent);
        }

        /// <summary>
        /// Hook for derived view models to pre-fill a new task before the editor opens.
        /// </summary>
        protected virtual void SetDefaultValues(TaskItemDataContract taskItem)
        {
            // nothing to default
        }

        protected virtual void RefreshCommandExecute()
        {
            // base refresh action does nothing
        }

        /// <summary>
        /// A task with an ExceptionDate first goes to the recurring-task question popup instead of
        /// straight into the editor. The tuple flag is false here and true in DoDelete, which lets
        /// the popup's handler tell edit from delete.
        /// </summary>
        private void EditCommandExecute(PatientTaskItemsGridViewItemModel taskItem)
        {
            TaskItemDataContract taskItemDataContract = taskItem.TaskItemDataContract;
            if (taskItemDataContract.ExceptionDate.HasValue)
            {
                Tuple<TaskItemDataContract, bool> tuple =
                    new Tuple<TaskItemDataContract, bool>(taskItemDataContract, false);

                ShowShellRibbonMenuSmartPopupEvent smartPopupEvent = new ShowShellRibbonMenuSmartPopupEventWithData<Tuple<TaskItemDataContract, bool>>
                {
                    Show = true,
                    SmartPopupType = ShellRibbonMenuSmartPopupType.RecurringTaskItemQuestion,
                    AdditionalData = tuple
                };
                this.EventManager.Publish(smartPopupEvent);
            }
            else
            {
                ShowShellRibbonMenuSmartPopupEvent smartPopupEvent = new ShowShellRibbonMenuSmartPopupEventWithData<TaskItemDataContract>
                {
                    Show = true,
                    SmartPopupType = ShellRibbonMenuSmartPopupType.TaskItemEditor,
                    AdditionalData = taskItemDataContract
                };
                this.EventManager.Publish(smartPopupEvent);
            }
        }

        /// <summary>
        /// Opens the task's patient file on the task items tab. It does nothing when the command
        /// has no item or the item has no patient id.
        /// </summary>
        private void ViewCommandExecute(PatientTaskItemsGridViewItemModel taskItem)
        {
            if (taskItem == null || !taskItem.PatientUniqueId.HasValue)
            {
                return;
            }

            ConsultationPatientFileParameter consultationPatientFileParameter = new ConsultationPatientFileParameter(taskItem.PatientUniqueId.Value, true, false, false, null, null, null);
            consultationPatientFileParameter.PatientTabIndex = Pharmacy.Presentation.ViewModel.PatientTabIndex.TaskItemsTabIndex;

            WorkflowClientController.StartConsultationPatientFile(consultationPatientFileParameter);
        }

        /// <summary>
        /// The two list getters build a new collection on every read, so raising their change makes
        /// the view bind freshly localized items. The selected values are saved first and written
        /// back after each rebind, and those setters rerun the refresh. Status entries relabel
        /// themselves in place.
        /// </summary>
        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);

            FollowUpType followUpType = this.FollowUpTypeFilter;
            RaisePropertyChanged(() => this.FollowUpTypeList);
            this.FollowUpTypeFilter = followUpType;

            foreach(var item in this.StatusFilterList)
            {
                item.OnLanguageChanged();
            }

            TaskItemSort sort = this.SelectedTaskItemSort;
            RaisePropertyChanged(() => this.TaskItemSortList);
            this.SelectedTaskItemSort = sort;
        }
        #endregion Commands
        #region PatientTaskItemController related code

        /// <summary>
        /// Set the Current TaskItem Collection.
        /// </summary>
        /// <param name="taskItems">The TaskItems data contract with the current task items.</param>
        public void SetCurrentTaskItemCollection(TaskItemCollectionDataContract taskItems)
        {
            // A null collection becomes an empty array, so the grid is cleared. This calls
            // AssignCollection directly and so applies even while IsLoading is true.
            this.AssignCollection(taskItems?.ToArray() ?? new TaskItemDataContract[] { });
        }

        /// <summary>
        /// Resets filters and clears the grid before any data arrives, then cancels an earlier read
        /// before starting a new one. With Guid.Empty the grid stays empty and IsLoading stays
        /// false. Otherwise IsLoading stays true until the callback, which blocks RefreshCollection
        /// so filter changes in between do not rebuild from the placeholder empty array.
        /// </summary>
        public void LoadPatientTaskItems(Guid patientUniqueId)
        {
            this.SetDefaultFilters();

            this.AssignCollection(new TaskItemDataContract[] { });

            PatientTaskItemController.CancelReadFollowUpsForPatient();
            this.IsLoading = false;

            if (patientUniqueId != Guid.Empty)
            {
                this.IsLoading = true;
                PatientTaskItemController.ReadFollowUpsForPatient(patientUniqueId, this.ReadFollowUpsForPatientCallback);
            }
        }

        /// <summary>
        /// Stores the result with the filters current at arrival time, then clears IsLoading; the
        /// order lets refreshes resume only once real data is in place.
        /// </summary>
        private void ReadFollowUpsForPatientCallback(TaskItemCollectionDataContract taskItems)
        {
            this.AssignCollection(taskItems?.ToArray() ?? new TaskItemDataContract[] { });
            this.IsLoading = false;
        }

        /// <summary>
        /// Delete is offered only for a selected task that does not already carry a Deleted value.
        /// </summary>
        public bool CanDoDelete()
        {
            return (this.CurrentItem != null && !this.CurrentItem.TaskItemDataContract.Deleted.HasValue);
        }

        /// <summary>
        /// Like edit, a task with an ExceptionDate is routed to the recurring-task question, here
        /// with the flag true. Any other task is deleted by publishing DeleteTaskItemEvent for the
        /// receiver to handle.
        /// </summary>
        private void DoDelete()
        {
            if (this.CurrentItem == null)
            {
                return;
            }

            TaskItemDataContract taskItem = this.CurrentItem.TaskItemDataContract;
            if (taskItem.ExceptionDate.HasValue)
            {
                Tuple<TaskItemDataContract, bool> tuple =
                    new Tuple<TaskItemDataContract, bool>(taskItem, true);

                ShowShellRibbonMenuSmartPopupEvent smartPopupEvent = new ShowShellRibbonMenuSmartPopupEventWithData<Tuple<TaskItemDataContract, bool>>
                {
                    Show = true,
                    SmartPopupType = ShellRibbonMenuSmartPopupType.RecurringTaskItemQuestion,
                    AdditionalData = tuple
                };
                this.EventManager.Publish(smartPopupEvent);
            }
            else
            {
                this.EventManager.Publish(new DeleteTaskItemEvent() { TaskItem = taskItem });
            }
        }

        /// <summary>
        /// Fills the dataContract collection initialized with the view model reference to persist any changes.
        /// </summary>
        /// <param name="dataContract">Array of TaskItems initialized in the method.</param>
        public void AssignDataContext(ref TaskItemDataContract[] dataContract)
        {
            // Leaves the caller's array untouched when no collection was ever assigned.
            if (_unfilteredTaskItemCollection == null)
            {
                return;
            }

            // Hands back the complete unfiltered set, so tasks hidden by the current filters are
            // included too; ToArray gives the caller a separate array.
            dataContract = _unfilteredTaskItemCollection.ToArray();
        }

        #endregion PatientTaskItemController related code

        #region Properties
        public bool IsTaskItemsTabVisible
        {
            get { return _isTaskItemsTabVisible; }
            set
            {
                _isTaskItemsTabVisible = value;
                this.RaisePropertyChanged(() => IsTaskItemsTabVisible);
            }
        }

        /// <summary>
        /// Read after each AssignCollection, which raises its change because the grid collection is
        /// replaced wholesale.
        /// </summary>
        public bool HasTaskItems
        {
            get { return this.TaskItemCollection != null && this.TaskItemCollection.Any(); }
        }

        /// <summary>
        /// Setting this has no change notification of its own, but it re-evaluates DeleteCommand so
        /// the delete button follows the selection.
        /// </summary>
        public PatientTaskItemsGridViewItemModel CurrentItem
        {
            get { return _currentItem; }
            set
            {
                this._currentItem = value;
                this.DeleteCommand.RaiseCanExecuteChanged();
            }
        }

        public bool IsLoading
        {
            get { return this._isLoading; }
            set
            {
                // The equality check suppresses a redundant change event when LoadPatientTaskItems
                // sets false before possibly setting true.
                if (this._isLoading == value)
                {
                    return;
                }

                this._isLoading = value;
                this.RaisePropertyChanged(() => this.IsLoading);
            }
        }

        #endregion Properties

        #region PatientTaskItems
        /// <summary>
        /// Each filter setter triggers RefreshCollection, so the grid may be rebuilt several times
        /// during a reset unless a read is in progress. Sort is reset last.
        /// </summary>
        private void SetDefaultFilters()
        {
            this.IncludeDeleted = false;
            this.FollowUpTypeFilter = FollowUpType.Unassigned;
            this.AssignedToUserFilter = null;
            // Status selection is written straight onto the cached entries; it takes effect on the
            // next refresh, which the sort assignment below triggers.
            foreach (var status in this.StatusFilterList)
            {
                // default should be all except Deleted and Completed
                status.IsSelected = (status.Status != TaskItemStatus.NotExecuted) && (status.Status != TaskItemStatus.Completed);
            }

            this.SetCustomFilters();

            this.SelectedTaskItemSort = TaskItemSort.DueDate;
        }

        /// <summary>
        /// Hook for derived view models to reset their own extra filters; the base version clears
        /// only the due-date cut-off.
        /// </summary>
        protected virtual void SetCustomFilters()
        {
            this.DueDateFilter = null;
        }

        private string _searchText;

        public string SearchText
        {
            get { return _searchText; }
            set
            {
                // Only a real change refreshes; null or whitespace text later disables text
                // matching in IsTaskFiltered.
                if (this._searchText != value)
                {
                    _searchText = value;
                    this.RaisePropertyChanged(() => this.SearchText);
                    this.RefreshCollection();
                }
            }
        }


        private bool _includeDeleted;

        /// <summary>
        /// Flag indicating if the grid should include deleted tasks or not.
        /// </summary>
        public bool IncludeDeleted
        {
            get { return this._includeDeleted; }
            set
            {
                if (this._includeDeleted != value)
                {
                    this._includeDeleted = value;
                    this.RaisePropertyChanged(() => this.IncludeDeleted);
                    this.RefreshCollection();
                }
            }
        }

        /// <summary>
        /// Due Date that should be used as the cut-off value for the filtering process, if not null and the task item due date is after this date,
        /// the task item should be filtered out of the grid.
        /// </summary>
        private DateTime? _dueDateFilter;
        /// <summary>
        /// The setter compares nullable values, so switching from a date to null also refreshes and
        /// removes the cut-off.
        /// </summary>
        public DateTime? DueDateFilter
        {
            get { return _dueDateFilter; }
            set
            {
                if (_dueDateFilter != value)
                {
                    _dueDateFilter = value;
                    this.RaisePropertyChanged(() => this.DueDateFilter);
                    this.RefreshCollection();
                }
            }
        }

        /// <summary>
        /// Builds a new collection on every read; OnLanguageChange relies on that to get relabeled
        /// items.
        /// </summary>
        public ObservableConcurrentCollection<EnumViewModel<FollowUpType>> FollowUpTypeList
        {
            get { return new ObservableConcurrentCollection<EnumViewModel<FollowUpType>>(EnumViewModel<FollowUpType>.GetItems()); }
        }

        private FollowUpType _followUpTypeFilter;
        /// <summary>
        /// Filter Value to select only tasks of this type, if FollowUpType.Unassigned all type will be shown.
        /// </summary>
        public FollowUpType FollowUpTypeFilter
        {
            // Unlike most filters, this setter has no equality check, so assigning the same value
            // still refreshes the grid.
            get { return _followUpTypeFilter; }
            set
            {
                _followUpTypeFilter = value;
                this.RaisePropertyChanged(() => this.FollowUpTypeFilter);
                this.RefreshCollection();
            }
        }

        private ObservableCollection<ApplicationUserDataContract> _assignedToUserCollection;
        /// <summary>
        /// Built once on first read and cached, so later changes to tenant users do not appear in
        /// it.
        /// </summary>
        public ObservableCollection<ApplicationUserDataContract> AssignedToUserCollection
        {
            get
            {
                return _assignedToUserCollection ??
                       (_assignedToUserCollection = new ObservableCollection<ApplicationUserDataContract>(
                           this.ReadAllPharmacyUsersToAssign()));
            }
        }

        /// <summary>
        /// Puts an entry with an empty first name at the top, ahead of the tenant users, so the
        /// list has a blank choice.
        /// </summary>
        private ApplicationUserDataContract[] ReadAllPharmacyUsersToAssign()
        {
            List<ApplicationUserDataContract> applicationUserDataContracts =
                new List<ApplicationUserDataContract>() { new ApplicationUserDataContract() { FirstName = string.Empty } };

            applicationUserDataContracts.AddRange(this.ReadAllPharmacyUsersByTenant());

            return applicationUserDataContracts.ToArray();
        }

        private List<ApplicationUserDataContract> _applicationUserList;
        /// <summary>
        /// Reads the tenant users once and caches them in _applicationUserList. Each call returns a
        /// new array copy of that cache.
        /// </summary>
        private ApplicationUserDataContract[] ReadAllPharmacyUsersByTenant()
        {
            if (_applicationUserList == null)
            {
                _applicationUserList = new List<ApplicationUserDataContract>();
                var users = this.ViewModelFactory.ApplicationContext.GetAllCurrentTenantUsers();
                _applicationUserList.AddRange(users);
            }

            return _applicationUserList.ToArray();
        }

        private Guid? _assignedToUserFilter;
        /// <summary>
        /// If not null, indicates that the grid should only include task items that are assigned to this user.
        /// </summary>
        public Guid? AssignedToUserFilter
        {
            get { return this._assignedToUserFilter; }
            set
            {
                // A null or Guid.Empty value means no user filter in IsTaskFiltered.
                if (this._assignedToUserFilter != value)
                {
                    this._assignedToUserFilter = value;
                    this.RaisePropertyChanged(() => this.AssignedToUserFilter);
                    this.RefreshCollection();
                }
            }
        }

        private Infrastructure.DataContract.Enum.TaskItemStatus[] _defaultExcludedStatusFilter = new TaskItemStatus[] { };
        /// <summary>
        /// Statuses to leave out of the status filter list; the base excludes none. It is read only
        /// once, when StatusFilterList is first built.
        /// </summary>
        protected virtual Infrastructure.DataContract.Enum.TaskItemStatus[] ExcludedStatusFilter
        {
            get { return _defaultExcludedStatusFilter; }
        }

        private ObservableCollection<TaskItemStatusDataModel> _statusFilterList;

        /// <summary>
        /// Built lazily on first access, with one entry per TaskItemStatus string contract except
        /// excluded ones. All entries start unselected; SetDefaultFilters later chooses the default
        /// selection. Each entry keeps a back reference to this view model.
        /// </summary>
        public ObservableCollection<TaskItemStatusDataModel> StatusFilterList
        {
            get
            {
                if (_statusFilterList == null)
                {
                    _statusFilterList = new ObservableCollection<TaskItemStatusDataModel>();

                    var taskItemStatusDataContract = EnumHelper<TaskItemStatus>.GetAllStringDataContracts().Where(s => !this.ExcludedStatusFilter.Contains(s.Key));

                    foreach (var statusKeyPair in taskItemStatusDataContract)
                    {
                        var taskItemStatus = new TaskItemStatusDataModel()
                        {
                            ParentViewModel = this,

                            Status = statusKeyPair.Key,
                            Description = statusKeyPair.Value,

                            IsSelected = false
                        };

                        _statusFilterList.Add(taskItemStatus);
                    }
                }

                return _statusFilterList;
            }
        }

        /// <summary>
        /// When an override returns false, IsTaskFiltered keeps only the follow-up and deleted
        /// checks and ignores every user filter.
        /// </summary>
        public virtual bool CanFilterTaskItems
        {
            get { return true; }
        }

        public ObservableConcurrentCollection<EnumViewModel<TaskItemSort>> TaskItemSortList
        { 
            get { return new ObservableConcurrentCollection<EnumViewModel<TaskItemSort>>(EnumViewModel<TaskItemSort>.GetItems()); }
        }

        private TaskItemSort _selectedTaskItemSort;
        /// <summary>
        /// Like FollowUpTypeFilter, this refreshes even when the same value is assigned, which
        /// OnLanguageChange uses to re-sort after relabeling.
        /// </summary>
        public TaskItemSort SelectedTaskItemSort
        {
            get { return this._selectedTaskItemSort; }
            set
            {
                this._selectedTaskItemSort = value;
                this.RaisePropertyChanged(() => this.SelectedTaskItemSort);
                this.RefreshCollection();
            }
        }

        public DelegateCommand<PatientTaskItemsGridViewItemModel> NavigateToPrescriptionCommand { get; private set; }

        /// <summary>
        /// Both Value unwraps depend on CanNavigateToPrescription having confirmed that the patient
        /// id and the prescription id are present. The patient file itself stays hidden, and the
        /// prescription view is forced to select this task's prescription.
        /// </summary>
        private void NavigateToPrescription(PatientTaskItemsGridViewItemModel taskItem)
        {
            ConsultationPatientFileParameter consultationPatientFileParameter = new ConsultationPatientFileParameter(taskItem.PatientUniqueId.Value, false, false, false, null, null, null);

            consultationPatientFileParameter.ShowPatientFile = false;
            consultationPatientFileParameter.ForceSelectionPrescription = true;
            consultationPatientFileParameter.ShowPrescription = true;
            consultationPatientFileParameter.PrescriptionIdentifier = (KeyIdentifier)taskItem.PrescriptionRxUniqueId.Value;
            consultationPatientFileParameter.PrescriptionServiceUniqueId = Guid.Empty;

            WorkflowClientController.StartConsultationPatientFile(consultationPatientFileParameter);
        }

        private bool CanNavigateToPrescription(PatientTaskItemsGridViewItemModel taskItem)
        {
            return taskItem != null && taskItem.PatientUniqueId.HasValue && taskItem.PrescriptionRxUniqueId.HasValue;
        }

        /// <summary>
        /// Stores the raw array, null included, as the source for later refreshes; a null array
        /// yields an empty grid. The filter and sort form a deferred query, so it is evaluated
        /// again by AssignApplicationUserNames and by the grid projection below.
        /// </summary>
        protected void AssignCollection(TaskItemDataContract[] dataContractCollection)
        {
            _unfilteredTaskItemCollection = dataContractCollection;
            var followUpTaskItemColl = _unfilteredTaskItemCollection == null 
                ? new TaskItemDataContract[]{} 
                : _unfilteredTaskItemCollection.Where(ti => this.IsTaskFiltered(ti));

            IOrderedEnumerable<TaskItemDataContract> orderedFollowUpTaskItemColl;
            // OrderBy is stable and uses the default comparer, so null strings and missing due
            // dates sort first, and ties keep their original order.
            switch (this.SelectedTaskItemSort)
            {
                case TaskItemSort.DescriptionDueDate:
                    orderedFollowUpTaskItemColl = followUpTaskItemColl.OrderBy(ti => ti.Description).ThenBy(ti => ti.DueDate);
                    break;
                case TaskItemSort.TypeDueDate:
                    // Orders by the localized type text, so this order can change with the active
                    // language.
                    orderedFollowUpTaskItemColl = followUpTaskItemColl.OrderBy(ti => ti.FollowUpType.GetLocalizedText()).ThenBy(ti => ti.DueDate);
                    break;
                case TaskItemSort.RxNumberDueDate:
                    orderedFollowUpTaskItemColl = followUpTaskItemColl.OrderBy(ti => ti.PrescriptionOriginalRxNumber).ThenBy(ti => ti.DueDate);
                    break;
                case TaskItemSort.PrescriptionProductNameDueDate:
                    orderedFollowUpTaskItemColl = followUpTaskItemColl
                        .OrderBy(ti => ti.PrescriptionProductName)
                        .ThenBy(ti => ti.PrescriptionMedicationStrength)
                        .ThenBy(ti => ti.PrescriptionMedicationForm)
                        .ThenBy(ti => ti.DueDate);
                    break;
                case TaskItemSort.AssignedToUserDueDate:
                    orderedFollowUpTaskItemColl = followUpTaskItemColl.OrderBy(ti => ti.AssignedToUserFullName).ThenBy(ti => ti.DueDate);
                    break;
                default:
                    // TaskItemSort.DueDate and any unlisted value fall back to due-date order.
                    orderedFollowUpTaskItemColl = followUpTaskItemColl.OrderBy(ti => ti.DueDate);
                    break;
            }

            // Runs before the grid items are built so they can show the creator and modifier names
            // written onto the task contracts.
            this.AssignApplicationUserNames(orderedFollowUpTaskItemColl);

            // Selection is cleared before the collection is swapped, which also re-evaluates
            // DeleteCommand against the new grid.
            CurrentItem = null;
            TaskItemCollection = new ObservableConcurrentCollection<PatientTaskItemsGridViewItemModel>(orderedFollowUpTaskItemColl.Select(ti => new PatientTaskItemsGridViewItemModel(ti, this.ViewModelFactory.ApplicationContext.ActiveCultureName)));

            this.RaisePropertyChanged(() => this.HasTaskItems);
            this.RaisePropertyChanged(() => this.IsTaskItemsTabVisible);
        }

        /// <summary>
        /// Gathers the distinct, non-empty creator and modifier ids of the shown tasks. Ids not
        /// among the current tenant users are read through the controller with deleted users
        /// included, so names still resolve for removed accounts. Each task then gets the full name
        /// of its matching user; when no user matches, the name is left as it was. For example, two
        /// tasks created by one user who has since been deleted produce a single lookup id, and
        /// both get that user's name.
        /// </summary>
        private void AssignApplicationUserNames(IOrderedEnumerable<TaskItemDataContract> taskItemCollection)
        {
            List<ApplicationUserDataContract> applicationUserCollection = this.ViewModelFactory.ApplicationContext.GetAllCurrentTenantUsers().ToList();
            var taskItemDataContracts = taskItemCollection.ToList();
            // GetValueOrDefault turns a null id into Guid.Empty, which the next step removes.
            List<Guid> userUniqueIdList = taskItemDataContracts.Select(l => l.CreationUserUniqueId.GetValueOrDefault()).ToList();
            userUniqueIdList.AddRange(taskItemDataContracts.Select(l => l.ModificationUserUniqueId.GetValueOrDefault()));
            userUniqueIdList = userUniqueIdList.Distinct().Where(u => u != Guid.Empty).ToList();

            // Deferred query, reevaluated by Any and by ToList, so both see the same set.
            var unknownUsersInCache = userUniqueIdList.Except(applicationUserCollection.Select(u => u.UniqueId));
            if (unknownUsersInCache.Any())
            {
                var deletedUsers = PatientTaskItemController.ReadListOfApplicationUsersIncludingDeleted(new GuidListDataContract()
                {
                    Guids = unknownUsersInCache.ToList()
                });

                applicationUserCollection.AddRange(deletedUsers);
            }

            foreach (var taskItem in taskItemCollection)
            {
                if (taskItem.CreationUserUniqueId != Guid.Empty)
                {
                    var user = applicationUserCollection.FirstOrDefault(u => u.UniqueId == taskItem.CreationUserUniqueId);
                    if (user != null)
                    {
                        taskItem.CreationUserFullName = user.FullName;
                    }

                }

                if (taskItem.ModificationUserUniqueId != Guid.Empty)
                {
                    var user = applicationUserCollection.FirstOrDefault(u => u.UniqueId == taskItem.ModificationUserUniqueId);
                    if (user != null)
                    {
                        taskItem.ModificationUserFullName = user.FullName;
                    }
                }
            }
        }

        private ObservableConcurrentCollection<PatientTaskItemsGridViewItemModel> _taskItemCollection;

        public ObservableConcurrentCollection<PatientTaskItemsGridViewItemModel> TaskItemCollection
        {
            get { return this._taskItemCollection; }
            private set
            {
                this._taskItemCollection = value;
                this.RaisePropertyChanged(() => this.TaskItemCollection);
            }
        }

        /// <summary>
        /// Reapplies the current filters and sort to the stored raw array; it is skipped while a
        /// read is in progress.
        /// </summary>
        public void RefreshCollection()
        {
            if (!this.IsLoading)
            {
                this.AssignCollection(_unfilteredTaskItemCollection);
            }
        }

        private TaskItemDataContract[] _unfilteredTaskItemCollection;

        /// <summary>
        /// Method used to filter the task items for the view model based on the current filter selected by the user.
        /// </summary>
        private bool IsTaskFiltered(TaskItemDataContract taskItem)
        {
            // Returns true when the task should be shown. Tasks that are not follow-ups are always
            // dropped, even when CanFilterTaskItems is false. Deleted tasks are kept only when
            // IncludeDeleted is set.
            if (!taskItem.IsFollowUp())
            {
                return false;
            }

            bool include = this.IncludeDeleted || !taskItem.Deleted.HasValue;
            if (this.CanFilterTaskItems && include)
            {
                // Tasks without a due date always pass the cut-off, and only the date parts are
                // compared, so a task due later on the cut-off day still passes.
                // FollowUpType.Unassigned shows all types. Single needs exactly one status entry
                // per status a task can carry, so statuses removed through ExcludedStatusFilter
                // must not reach this check. Empty search text passes.
                include = ((!this.DueDateFilter.HasValue || (!taskItem.DueDate.HasValue || taskItem.DueDate.Value.Date <= this.DueDateFilter.Value.Date))
                    && (this.FollowUpTypeFilter == FollowUpType.Unassigned || (FollowUpType)taskItem.FollowUpType == this.FollowUpTypeFilter)
                    && (!this.AssignedToUserFilter.HasValue || this.AssignedToUserFilter.Value == Guid.Empty || taskItem.AssignTo == this.AssignedToUserFilter.Value)
                    && this.StatusFilterList.Single(s => s.Status == (TaskItemStatus)taskItem.Status).IsSelected
                    && (
                       string.IsNullOrWhiteSpace(this.SearchText) ||
                       this.ContainsSearchText(taskItem, this.SearchText)
                       )
                   );
            }

            return include;
        }

        /// <summary>
        /// Returns on the first field that matches. Description, the Rx number's text, product
        /// name, strength and form must each contain the whole search text. The patient name
        /// instead has to contain every space-separated word in any order, so the text "b a"
        /// matches a name that contains both "a" and "b".
        /// </summary>
        private bool ContainsSearchText(TaskItemDataContract taskItem, string searchText)
        {
            if (string.IsNullOrWhiteSpace(searchText))
            {
                return true;
            }

            if (this.ExtendedStringContains(taskItem.Description, searchText))
            {
                return true;
            }

            if (!string.IsNullOrWhiteSpace(taskItem.PatientFullName))
            {
                // Splitting on single spaces can produce empty words from repeated spaces; an
                // empty word matches any non-blank name, because IndexOf finds it at position 0.
                string[] nameWords = searchText.Split(' ');
                if (nameWords.All(s => ExtendedStringContains(taskItem.PatientFullName, s)))
                {
                    return true;
                }
            }

            if (taskItem.PrescriptionOriginalRxNumber.HasValue)
            {
                if (this.ExtendedStringContains(taskItem.PrescriptionOriginalRxNumber.Value.ToString(), searchText))
                {
                    return true;
                }
            }

            if (this.ExtendedStringContains(taskItem.PrescriptionProductName, searchText))
            {
                return true;
            }

            if (this.ExtendedStringContains(taskItem.PrescriptionMedicationStrength, searchText))
            {
                return true;
            }

            if (this.ExtendedStringContains(taskItem.PrescriptionMedicationForm, searchText))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Null or whitespace text never matches. Otherwise both strings go through RemoveAccents
        /// and are compared with an ordinal, case-insensitive search, so a search such as "E"
        /// matches the text "é".
        /// </summary>
        private bool ExtendedStringContains(string s, string value)
        {
            if (string.IsNullOrWhiteSpace(s))
            {
                return false;
            }

            return s.RemoveAccents().IndexOf(value.RemoveAccents(), StringComparison.OrdinalIgnoreCase) >= 0;
        }
        #endregion PatientTaskItems
    }
}
