/*
 * Holds the care plan notes of one patient as a flat list: each care plan gets a group item,
 * followed by that plan's note items, and a list of status filters decides which items are
 * visible. RefreshView asks the care plan note controller for the notes. Its callback builds the
 * list, and AfterRefresh then restores or picks a selection. Shared state ties these steps
 * together: LastRefreshedPatientUniqueId, _refreshRequestId and the pending selection in
 * _selectedCarePlanNoteAfterRefresh. ParentCompositeViewModel must be assigned before any
 * selection change, because the SelectedCarePlanNote setter calls into it each time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq.Expressions;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Workflow;
using Microsoft.Practices.ObjectBuilder2;
using Microsoft.Practices.Prism.Commands;
using Unity;
using Unity.Resolution;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.Module.Patient.PrismEvents;
using Pharmacy.Presentation.Module.Patient.ViewModels.Resources;
using Pharmacy.Presentation.Module.Patient.CompositeViewModels;
using Pharmacy.DataContract.Patient.Enum;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    using Pharmacy.Presentation.ViewModelService.Converter;
    using CompositeViewModels;
    using Infrastructure.WPF.ViewModelService;
    using Microsoft.Practices.Prism.Regions;
    using Pharmacy.Presentation.Workflow;

    [TypeConverter(typeof(ViewModelConverter<PatientCarePlanNoteListViewModel, IPatientCarePlanNoteListViewModel>))]
    public class PatientCarePlanNoteListViewModel : ContainerViewModel, IPatientCarePlanNoteListViewModel
    {
        /// <summary>
        /// Parent composite viewmodel
        /// </summary>
        public PatientCarePlanNoteCompositeViewModel ParentCompositeViewModel { get; set; }

        /// <summary>
        /// Backing Lazy for WorkflowClientController
        /// </summary>
        private readonly Lazy<IWorkflowClientController> _workflowClientController;

        internal IWorkflowClientController WorkflowClientController
        {
            get { return _workflowClientController.Value; }
        }

        /// <summary>
        /// Backing Lazy for PatientCarePlanNoteController
        /// </summary>
        private readonly Lazy<IPatientCarePlanNoteController> _patientCarePlanNoteControllerFactory;

        protected IPatientCarePlanNoteController PatientCarePlanNoteController
        {
            get { return _patientCarePlanNoteControllerFactory.Value; }
        }

        /// <summary>
        /// Contains the Unique Id of CarePlanNote that should be selected after list refresh
        /// </summary>
        private Guid? _selectedCarePlanNoteAfterRefresh;

        /// <summary>
        /// Identifies the most recent load request; results of earlier requests are ignored
        /// </summary>
        private int _refreshRequestId;

        /// <summary>
        /// Contains the UniqueId of the patient whose care plan notes were last loaded
        /// </summary>
        public Guid? LastRefreshedPatientUniqueId { get; set; }

        public PatientCarePlanNoteListViewModel(Func<IWorkflowClientController> workflowClientControllerFactory,Func<IPatientCarePlanNoteController> patientCarePlanNoteControllerFactory) 
            : base(typeof(PatientCarePlanNoteListViewModel).Name)
        {
            // Wrapping the factories in Lazy means neither controller is created in the
            // constructor; each one is created on its first access.
            _workflowClientController = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);
            _patientCarePlanNoteControllerFactory = new Lazy<IPatientCarePlanNoteController>(patientCarePlanNoteControllerFactory);
            AddCarePlanCommand = new DelegateCommand(AddCarePlanCommandExecute);
            ManageCarePlansCommand = new DelegateCommand(ManageCarePlansCommandExecute);

            // Refresh CarePlanNote list when CarePlanNote has been updated. 
            EventManager.Subscribe<CarePlanNoteListRefreshEvent>(e => { LastRefreshedPatientUniqueId = null; });
        }

        /// <summary>
        /// Forwards the language change to each status filter entry so its display text follows the
        /// new culture; reading CarePlanStatusFilterList builds that list if it does not exist yet.
        /// </summary>
        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);

            foreach (CarePlanStatusDataModel carePlanStatus in CarePlanStatusFilterList)
            {
                carePlanStatus.OnLanguageChanged();
            }
        }


        /// <summary>
        /// Clearing LastRefreshedPatientUniqueId makes the next RefreshView reload even for the
        /// same patient. The backing field _includeDeleted is written directly because the
        /// IncludeDeleted setter would start a reload, so the change notification is raised by
        /// hand.
        /// </summary>
        public void ResetDefault()
        {
            LastRefreshedPatientUniqueId = null;
            _includeDeleted = false;
            RaisePropertyChanged<bool>(() => IncludeDeleted);

            // Default filter shows in progress, on hold and discarded plans; any other status starts
            // unselected.
            CarePlanStatusFilterList.ForEach(status =>
                                             status.IsSelected = status.Status == CarePlanStatus.InProgress
                                                                 || status.Status == CarePlanStatus.OnHold
                                                                 || status.Status == CarePlanStatus.Discarded);
        }

        /// <summary>
        /// Each item, group or note, gets the IsSelected value of the filter entry whose Status
        /// equals its care plan's status. Single requires exactly one matching entry, which holds
        /// because the filter list has one entry per CarePlanStatus value.
        /// </summary>
        public void ApplyFilters()
        {
            CarePlanNoteList.ForEach(carePlanNote =>
            {
                carePlanNote.IsVisible = CarePlanStatusFilterList.Single(s => s.Status == carePlanNote.CarePlan.Status).IsSelected;
            });

            // A hidden selection is dropped unless the parent reports an update workflow, so an
            // item being edited stays selected even when the filters hide it.
            if (SelectedCarePlanNote != null && !SelectedCarePlanNote.IsVisible &&
                !ParentCompositeViewModel.IsUpdateWorkflowSelected())
            {
                SelectedCarePlanNote = null;
            }

            // Both properties depend on item visibility, which has just changed.
            RaisePropertyChanged<bool>(() => IsNoDataVisible);
            RaisePropertyChanged<string>(() => EmptyCarePlanNoteListMessage);
        }

        private bool _includeDeleted;
        public bool IncludeDeleted
        {
            get { return _includeDeleted; }
            set
            {
                _includeDeleted = value;
                RaisePropertyChanged<bool>(() => IncludeDeleted);
                // For a group, the id of its MostRecentNote is carried, and selectGroup is passed
                // as true. After the reload, AfterRefresh finds that note and selects its parent
                // group, so the same group is selected again.
                Guid? selectedCarePlanNoteUniqueId =
                    (SelectedCarePlanNote as PatientCarePlanNoteGroupItemViewModel)?.MostRecentNote.UniqueId
                    ?? (SelectedCarePlanNote as PatientCarePlanNoteItemViewModel)?.CarePlanNoteUniqueId;

                // Every change reloads with forceRefresh true, because deleted notes are filtered
                // on the server request (IncludeDeletedCarePlanNote) as well as in
                // RefreshViewCallback.
                RefreshView(ViewModelFactory.ApplicationContext.ActivePatient?.UniqueId, true, false, selectedCarePlanNoteUniqueId, 
                    SelectedCarePlanNote as PatientCarePlanNoteGroupItemViewModel != null);
            }
        }


        /// <summary>
        /// Backing variable for CarePlanNoteList
        /// </summary>
        private ObservableConcurrentCollection<PatientCarePlanNoteBaseItemViewModel> _carePlanNoteList;

        public ObservableConcurrentCollection<PatientCarePlanNoteBaseItemViewModel> CarePlanNoteList
        {
            // Created on first read, so the getter never returns null.
            get { return _carePlanNoteList ?? (_carePlanNoteList = new ObservableConcurrentCollection<PatientCarePlanNoteBaseItemViewModel>()); }
        }

        private PatientCarePlanNoteBaseItemViewModel _selectedCarePlanNote;
        public PatientCarePlanNoteBaseItemViewModel SelectedCarePlanNote
        {
            get { return _selectedCarePlanNote; }
            set
            {
                // Assigning the current value does nothing, so no notification and no parent call
                // happen.
                if (_selectedCarePlanNote == value)
                    return;

                _selectedCarePlanNote = value;

                if (_selectedCarePlanNote == null)
                    ParentCompositeViewModel.IsCarePlanNoteSelected = false;

                var carePlanNoteItemViewModel = _selectedCarePlanNote as PatientCarePlanNoteItemViewModel;
                // Selecting a note item expands its group so the selection can be seen.
                if (carePlanNoteItemViewModel?.Parent != null)
                    carePlanNoteItemViewModel.Parent.IsExpanded = true;

                foreach (PatientCarePlanNoteGroupItemViewModel carePlanNoteGroup in CarePlanNoteList.Where(cpnl => cpnl is PatientCarePlanNoteGroupItemViewModel))
                {
                    // A group is flagged when the selected item shares its care plan, which
                    // includes the case where the group itself is selected.
                    carePlanNoteGroup.HasSelectedChild = _selectedCarePlanNote != null && _selectedCarePlanNote.CarePlan.UniqueId == carePlanNoteGroup.CarePlan.UniqueId;
                }
                RaisePropertyChanged(() => SelectedCarePlanNote);

                ParentCompositeViewModel.OnCarePlanNoteSelected(_selectedCarePlanNote);
            }
        }

        public bool SetFocus()
        {
            // Delegates to the parent with WorkflowType.Unknown.
            return ParentCompositeViewModel.SetFocus(WorkflowType.Unknown);
        }

        /// <summary>
        /// A missing patient id falls back to the active patient. A reload happens only when it is
        /// forced or the patient differs from the last loaded one; otherwise only the selection
        /// logic in AfterRefresh runs again on the current list.
        /// </summary>
        public void RefreshView(Guid? patientUniqueId, bool forceRefresh, bool selectCreateWorkflow, Guid? selectedCarePlanNoteUniqueId = null, bool selectGroup = false)
        {
            patientUniqueId = patientUniqueId ?? ViewModelFactory.ApplicationContext.ActivePatient?.UniqueId;
            if (forceRefresh || (patientUniqueId != LastRefreshedPatientUniqueId))
            {
                // Recorded before the request, so further calls for the same patient while it is
                // loading do not start another request.
                LastRefreshedPatientUniqueId = patientUniqueId;
                CarePlanNoteList.Clear();
                // Each load takes a new request id, and the callback drops results whose id is no
                // longer current. Example: a load for patient A takes id 3 and a load for patient
                // B then takes id 4; when A's response arrives, 3 != 4 and it is ignored, so it
                // cannot fill B's list.
                int requestId = ++_refreshRequestId;

                if (patientUniqueId.HasValue)
                {
                    Loading = true;
                    PatientCarePlanNoteController.GetPatientCarePlanNotes(new GetPatientCarePlanNotesDataContract()
                                                {
                                                    PatientUniqueId = patientUniqueId.Value,
                                                    IncludeDeletedCarePlanNote = IncludeDeleted
                                                },
                                                carePlanNotesResults =>
                                                {
                                                    if (requestId != _refreshRequestId)
                                                        return;
                                                    RefreshViewCallback(patientUniqueId.Value, carePlanNotesResults, selectCreateWorkflow, selectedCarePlanNoteUniqueId, selectGroup);
                                                });
                }
                else
                {
                    // With no patient the list stays empty and AfterRefresh is not called; the
                    // null id makes the next call that has a patient reload.
                    LastRefreshedPatientUniqueId = null;
                    Loading = false;
                }
            }
            else
            {
                AfterRefresh(selectCreateWorkflow, selectedCarePlanNoteUniqueId, selectGroup);
            }
        }

        /// <summary>
        /// Notes are grouped by care plan id, and each plan gets a representative note. Notes with
        /// a null Deleted sort first, then the newest CreationDate wins. Groups are ordered by the
        /// same rule, so plans with a non-deleted note come first. Example: a plan with an older
        /// non-deleted note and a newer deleted one uses the older note as mostRecentNote.
        /// </summary>
        private void RefreshViewCallback(Guid patientUniqueId, IEnumerable<CarePlanNoteDataContract> carePlanNotes, bool selectCreateWorkflow, Guid? selectedCarePlanNoteUniqueId = null, bool selectGroup = false)
        {
            LastRefreshedPatientUniqueId = patientUniqueId;

            // Extract the active or inactive parent note.
            IEnumerable<CarePlanNoteDataContract> parents = (from cpn in carePlanNotes group cpn by cpn.CarePlan.UniqueId into g select g.OrderBy(cpn => cpn.Deleted).ThenByDescending(cpn => cpn.CreationDate).First()) ;
            // All items are added within one DeferRefresh scope, which closes before Loading is
            // cleared and the selection is restored.
            using (CarePlanNoteList.DeferRefresh())
            {
                foreach (CarePlanNoteDataContract parent in parents.OrderBy(cpn => cpn.Deleted).ThenByDescending(cpn => cpn.CreationDate))
                {
                    PatientCarePlanNoteGroupItemViewModel currentGroup = null;
                    // Within a plan, notes go newest first, and deleted notes are skipped unless
                    // IncludeDeleted is set.
                    foreach (CarePlanNoteDataContract carePlanNote in carePlanNotes.Where(cpn => (cpn.CarePlan.UniqueId == parent.CarePlan.UniqueId) && (!cpn.Deleted.HasValue || IncludeDeleted)).OrderByDescending(cpn => cpn.CreationDate))
                    {
                        // The group is created only when the plan's first included note is met. A
                        // plan whose notes are all deleted, with IncludeDeleted off, therefore
                        // gets no group, and each group sits directly before its own notes.
                        if (currentGroup == null)
                        {
                            currentGroup = GetViewModelFactory<PatientCarePlanNoteGroupItemViewModel>(true, new ParameterOverride("carePlan", carePlanNote.CarePlan),
                                    new ParameterOverride("mostRecentNote", parent)).Value;
                            // Visibility uses the current filter, with the same lookup as
                            // ApplyFilters.
                            currentGroup.IsVisible = CarePlanStatusFilterList.Single(s => s.Status == carePlanNote.CarePlan.Status).IsSelected;
                            CarePlanNoteList.Add(currentGroup);
                        }
                        var v = GetViewModelFactory<PatientCarePlanNoteItemViewModel>(true, new ParameterOverride("carePlanNote", carePlanNote),
                                                        new ParameterOverride("parent", currentGroup)).Value;
                        v.IsVisible = CarePlanStatusFilterList.Single(s => s.Status == carePlanNote.CarePlan.Status).IsSelected;
                        CarePlanNoteList.Add(v);
                    }
                }
            }
            Loading = false;
            AfterRefresh(selectCreateWorkflow, selectedCarePlanNoteUniqueId, selectGroup);
        }

        /// <summary>
        /// Selection is decided in this priority order. First comes a selection queued by
        /// SelectCarePlan during loading, if that note exists and is visible. Next is the parent's
        /// create workflow when requested. Then, when no workflow is selected, the requested note
        /// (or its group) is chosen, or else the first visible item. Finally, with a workflow
        /// selected and selectGroup set, the first visible item is chosen.
        /// </summary>
        private void AfterRefresh(bool selectCreateWorkflow, Guid? selectedCarePlanNoteUniqueId = null, bool selectGroup = false)
        {
            if (_selectedCarePlanNoteAfterRefresh.HasValue && CarePlanNoteList.OfType<PatientCarePlanNoteItemViewModel>().Any(cpn => cpn.CarePlanNoteUniqueId == _selectedCarePlanNoteAfterRefresh.Value && cpn.IsVisible))
            {
                SelectCarePlan(_selectedCarePlanNoteAfterRefresh.Value);
                // The queued id is cleared only when it is used; a queued id whose note is missing
                // or hidden stays queued for a later refresh.
                _selectedCarePlanNoteAfterRefresh = null;
            }
            else if (selectCreateWorkflow)
            {
                ParentCompositeViewModel.SelectCreateWorkflow();
            }
            else if (!ParentCompositeViewModel.IsWorkflowSelected())
            {
                var carePlanNote = CarePlanNoteList.OfType<PatientCarePlanNoteItemViewModel>().FirstOrDefault(cpn => cpn.CarePlanNoteUniqueId == selectedCarePlanNoteUniqueId);
                if (carePlanNote != null)
                {
                    PatientCarePlanNoteBaseItemViewModel currentCarePlanNote = carePlanNote;
                    if (selectGroup)
                    {
                        if (carePlanNote.Parent != null)
                        {
                            currentCarePlanNote = carePlanNote.Parent;
                        }
                    }

                    if (!currentCarePlanNote.IsVisible)
                    {
                        // Every status is selected before filtering so the requested item becomes
                        // visible before it is selected.
                        CarePlanStatusFilterList.ForEach(status => status.IsSelected = true);
                        ApplyFilters();
                    }
                    SelectedCarePlanNote = currentCarePlanNote;
                }
                else
                {
                    // Because each group comes before its notes, the first visible item is usually
                    // a group.
                    SelectedCarePlanNote = CarePlanNoteList.FirstOrDefault(cpn => cpn.IsVisible);    
                }
            }
            else if (selectGroup)
            {
                SelectedCarePlanNote = CarePlanNoteList.FirstOrDefault(cpn => cpn.IsVisible);
            }

            EventManager.Publish(new CarePlanNoteRefreshIndicatorEvent());
        }

        /// <summary>
        /// While loading, a non-empty id is queued for AfterRefresh because the list is still being
        /// rebuilt. Otherwise the backing field is written directly, bypassing the setter, so the
        /// parent is not notified and group expansion and HasSelectedChild are not updated. Only
        /// note items are searched, so no match gives a null selection.
        /// </summary>
        public void SelectCarePlan(Guid? uniqueId)
        {
            if (Loading && uniqueId.HasValue && uniqueId.Value != Guid.Empty)
            {
                _selectedCarePlanNoteAfterRefresh = uniqueId;
            }
            else
            {
                _selectedCarePlanNote = CarePlanNoteList.OfType<PatientCarePlanNoteItemViewModel>().FirstOrDefault(i => i.CarePlanNoteUniqueId == uniqueId);
                RaisePropertyChanged(() => SelectedCarePlanNote);
            }
        }

        public override bool Loading
        {
            get { return base.Loading; }
            set
            {
                // The two no-data properties depend on Loading, so they are raised again with it.
                base.Loading = value;
                RaisePropertyChanged<bool>(() => IsNoDataVisible);
                RaisePropertyChanged<string>(() => EmptyCarePlanNoteListMessage);
            }
        }

        public bool IsNoDataVisible
        {
            get
            {
                // True only when nothing is loading and no item is visible.
                return (CarePlanNoteList != null) && !CarePlanNoteList.Any(carePlanNote => carePlanNote.IsVisible) && !Loading;
            }
        }

        public string EmptyCarePlanNoteListMessage
        {
            get
            {
                // With items present, an empty string means at least one is visible, and the
                // filter message means all are hidden. An empty list gives the no-notes message.
                if ((CarePlanNoteList != null) && CarePlanNoteList.Any())
                {
                    return CarePlanNoteList.Any(carePlanNote => carePlanNote.IsVisible)
                            ? String.Empty
                            : Resources.PatientCarePlanNoteListViewModel.NoCarePlanNoteInFilterTextBlock_Text;
                }
                return Resources.PatientCarePlanNoteListViewModel.NoCarePlanNoteTextBlock_Text;
            }
        }

        public DelegateCommand AddCarePlanCommand { get; }

        private void AddCarePlanCommandExecute()
        {
            // Passes null to the parent's CreateCarePlanNote; this view model passes no note of
            // its own.
            ParentCompositeViewModel.CreateCarePlanNote(null);
        }

        public DelegateCommand ManageCarePlansCommand { get; }

        private void ManageCarePlansCommandExecute()
        {
            ParentCompositeViewModel.ManageCarePlans();
        }

        /// <summary>
        /// Backing field for CarePlanStatusFilterList
        /// </summary>
        private ObservableCollection<CarePlanStatusDataModel> _carePlanStatusFilterList;

        public ObservableCollection<CarePlanStatusDataModel> CarePlanStatusFilterList
        {
            get
            {
                // Built once, on first read, with one entry per CarePlanStatus value from
                // EnumHelper, ordered by CarePlanStatusOrder. Every entry starts unselected, so
                // all items stay hidden until ResetDefault or the user selects statuses.
                if (_carePlanStatusFilterList == null)
                {
                    _carePlanStatusFilterList = new ObservableCollection<CarePlanStatusDataModel>();
                    foreach (var key in EnumHelper<CarePlanStatus>.GetAllStringDataContracts().OrderBy(i => CarePlanStatusExtensions.CarePlanStatusOrder[i.Key]))
                    {
                        _carePlanStatusFilterList.Add(new CarePlanStatusDataModel() { ParentViewModel = this, Status = key.Key, IsSelected = false });
                    }
                }
                    

                return _carePlanStatusFilterList;
            }
        }
    }
}
