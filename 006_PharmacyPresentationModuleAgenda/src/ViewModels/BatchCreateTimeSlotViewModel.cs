/*
 * Drives the panel that creates many agenda time slots in one request. The user picks a date
 * range, weekdays, a daily time window, a slot length, an optional assigned user, and a set of
 * appointment-type and communication-method rows. ResetValues must run first, with AgendaViewModel
 * set, to build the row tree from the active appointment types and reset the fields to defaults.
 * Row check changes flow through a PropertyChanged handler that keeps group rows and sub-level
 * counts in step and re-evaluates warnings, and Save stays disabled while any warning or error
 * exists. Save sends one request tagged with the current BatchOperationId, then waits for a
 * matching BatchOperationCompleteEvent, or at most two minutes, before hiding the panel.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.Commands;
using Unity;
using Pharmacy.DataContract.Agenda;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Module.Agenda.ViewModels.Interfaces;
using Pharmacy.Presentation.PrismEvent;
using BatchCreateTimeSlotViewModelResources = Pharmacy.Presentation.Module.Agenda.ViewModels.Resources.BatchCreateTimeSlotViewModel;

namespace Pharmacy.Presentation.Module.Agenda.ViewModels
{
    public class BatchCreateTimeSlotViewModel : BatchTimeSlotViewModelBase
    {
        #region Fields
        /// <summary>
        /// Sends the batch request, but its reply callback is not used: completion arrives through
        /// the event subscribed in the constructor.
        /// </summary>
        private readonly IAppointmentController _appointmentController;
        /// <summary>
        /// Slot length in minutes. A null value or one below 1 counts as a warning and blocks
        /// saving.
        /// </summary>
        private int? _timeSlotMinutesDuration;
        /// <summary>
        /// Built lazily by ApplicationUsers and reset to null on a language change, so its first,
        /// localized entry is rebuilt.
        /// </summary>
        private ObservableCollection<ApplicationUserDataContract> _applicationUsers;
        /// <summary>
        /// An entry whose UniqueId is Guid.Empty means no assigned user and is sent as a null user
        /// id.
        /// </summary>
        private ApplicationUserDataContract _selectedApplicationUser;
        private bool _isCreationProcessing;
        private bool _isOnline;
        private ObservableCollection<AppointmentTypeCommunicationMethodBatchTimeSlotViewModel> _appointmentTypeCommunicationMethodBatchTimeSlots;
        /// <summary>
        /// Created anew by WaitForTaskCompletion for each save; cancelling it ends the two-minute
        /// wait early.
        /// </summary>
        private CancellationTokenSource _operationCompletedWaiterToken;
        #endregion

        #region ctor
        public BatchCreateTimeSlotViewModel(IAppointmentController appointmentController)
            : base(typeof(BatchCreateTimeSlotViewModel).Name)
        {
            this._appointmentController = appointmentController;
            AssignToMeCommand = new DelegateCommand(this.AssignToMeCommandExecute);

            // Completion events for every batch operation arrive here. They are moved to the UI
            // thread because BatchCreateComplete changes bound properties, and BatchCreateComplete
            // ignores events whose id differs from this panel's current BatchOperationId.
            EventManager.Subscribe<BatchOperationCompleteEvent>(e =>
                this.Dispatcher.LaunchInUiThread(() => BatchCreateComplete(e)));
        }
        #endregion

        #region Bindable Properties
        /// <summary>
        /// Must be set before ResetValues, which reads appointment types from it, and before a save
        /// completes, since completion and cancel hide the panel through it.
        /// </summary>
        public IAgendaViewModel AgendaViewModel { get; set; }

        /// <summary>
        /// The setter also re-announces HasWarnings and WarningMessages, because GetWarningMessages
        /// checks the duration. It then re-queries SaveCommand, whose state depends on those
        /// warnings.
        /// </summary>
        public int? TimeSlotMinutesDuration
        {
            get
            {
                return _timeSlotMinutesDuration;
            }
            set
            {
                _timeSlotMinutesDuration = value;
                this.RaisePropertyChanged(() => TimeSlotMinutesDuration);
                this.RaisePropertyChanged(() => HasWarnings);
                this.RaisePropertyChanged(() => WarningMessages);
                this.SaveCommand.RaiseCanExecuteChanged();
            }
        }        

        /// <summary>
        /// On first read, fills the list from ReadApplicationUsers, so it starts with the
        /// clear-assignment entry followed by the active tenant users.
        /// </summary>
        public ObservableCollection<ApplicationUserDataContract> ApplicationUsers
        {
            get
            {
                if (_applicationUsers == null)
                {
                    _applicationUsers = new ObservableCollection<ApplicationUserDataContract>(ReadApplicationUsers());
                }
                return _applicationUsers;
            }
        }

        public ApplicationUserDataContract SelectedApplicationUser
        {
            get
            {
                return _selectedApplicationUser;
            }
            set
            {
                _selectedApplicationUser = value;
                this.RaisePropertyChanged(() => SelectedApplicationUser);
            }
        }

        /// <summary>
        /// Read afresh on every get from the on-demand service state; ResetValues copies it into
        /// IsOnline as the default.
        /// </summary>
        public bool IsOnlineCalendarActive
        {
            get
            {
                return ViewModelFactory.ApplicationContext.IsOnDemandServiceActive(OnDemandService.OnlineCalendar);
            }
        }

        /// <summary>
        /// True from the moment a save is sent until the matching completion event or a reset.
        /// While it is true both Save and Cancel are disabled, so the setter re-queries both
        /// commands.
        /// </summary>
        public bool IsCreationProcessing
        {
            get
            {
                return _isCreationProcessing;
            }
            set
            {
                _isCreationProcessing = value;
                this.RaisePropertyChanged(() => IsCreationProcessing);
                this.SaveCommand.RaiseCanExecuteChanged();
                this.CancelCommand.RaiseCanExecuteChanged();
            }
        }

        public bool IsOnline
        {
            get
            {
                return _isOnline;
            }
            set
            {
                _isOnline = value;
                this.RaisePropertyChanged(() => IsOnline);
            }
        }

        /// <summary>
        /// Replaced as a whole by ResetValues rather than edited in place, so bindings learn of the
        /// new rows through the property-changed notice raised there.
        /// </summary>
        public ObservableCollection<AppointmentTypeCommunicationMethodBatchTimeSlotViewModel> AppointmentTypeCommunicationMethodBatchTimeSlots
        {
            get
            {
                return _appointmentTypeCommunicationMethodBatchTimeSlots;
            }
        }

        /// <summary>
        /// The active user's name, the link that AssignToMeCommand selects in the user list.
        /// </summary>
        public string ApplicationUserName => this.ViewModelFactory.ApplicationContext.ActiveUser?.FullName;

        public DelegateCommand AssignToMeCommand { get; set; }
        #endregion


        #region SaveCommand

        /// <summary>
        /// The request is fire-and-forget. Processing is flagged first so the buttons disable at
        /// once, the contract carries the current BatchOperationId, and WaitForTaskCompletion then
        /// starts the timeout wait.
        /// </summary>
        protected override void SaveCommandExecute()
        {
            IsCreationProcessing = true;
            _appointmentController.BatchCreateTimeSlot(CreateBatchCreateTimeSlotDataContract(), r => { });
            WaitForTaskCompletion();
        }

        /// <summary>
        /// Save needs no request in flight, no errors and no warnings; for example, an empty end
        /// date alone adds a warning and makes this false.
        /// </summary>
        protected override bool SaveCommandCanExecute()
        {
            return !IsCreationProcessing && !HasErrors && !HasWarnings;
        }
        #endregion


        #region CancelCommand

        /// <summary>
        /// Runs on the UI thread. Only an event whose BatchOperationId equals this panel's id hides
        /// the panel, clears the processing flag and cancels the waiter, which ends its delay
        /// early.
        /// </summary>
        private void BatchCreateComplete(BatchOperationCompleteEvent batchEventOperationArguments)
        {
            if (batchEventOperationArguments != null &&
                batchEventOperationArguments.BatchOperationId == this.BatchOperationId)
            {
                this.AgendaViewModel.IsBatchCreateTimeSlotVisible = false;
                IsCreationProcessing = false;
                _operationCompletedWaiterToken.Cancel();
            }
        }

        /// <summary>
        /// Only hides the panel; the entered values stay until the next ResetValues.
        /// </summary>
        protected override void CancelCommandExecute()
        {
            AgendaViewModel.IsBatchCreateTimeSlotVisible = false;
        }

        protected override bool CancelCommandCanExecute()
        {
            return !IsCreationProcessing;
        }
        #endregion


        /// <summary>
        /// Waits up to two minutes for the completion event, and either way hides the panel on the
        /// UI thread. After a full timeout it goes through the normal path; when
        /// BatchCreateComplete or ResetValues cancels the token, Task.Delay throws and the catch
        /// queues the same call. Being async void, it returns control to SaveCommandExecute at the
        /// first await.
        /// </summary>
        private async void WaitForTaskCompletion()
        {
            try
            {
                // A new source for each save, so the field points at the wait for the latest
                // request.
                _operationCompletedWaiterToken = new CancellationTokenSource();
                await Task.Delay(new TimeSpan(0, 2, 0), _operationCompletedWaiterToken.Token);

                this.Dispatcher.LaunchInUiThread(() => CancelCommandExecute());
            }
            catch
            {
                this.Dispatcher.LaunchInUiThread(() => CancelCommandExecute());
            }
        }
        
        /// <summary>
        /// Selects the active user only when a user is logged in with a non-empty id and that id is
        /// in the list. Deactivated users are not listed, so for them nothing changes.
        /// </summary>
        private void AssignToMeCommandExecute()
        {
            if (this.ViewModelFactory.ApplicationContext.ActiveUser != null &&
                this.ViewModelFactory.ApplicationContext.ActiveUser.UserUid != Guid.Empty)
            {
                var appUser = ApplicationUsers.FirstOrDefault(i => i.UniqueId == this.ViewModelFactory.ApplicationContext.ActiveUser.UserUid);
                if (appUser != null)
                {
                    SelectedApplicationUser = appUser;
                }
            }
        }

        /// <summary>
        /// Re-entry guard: if setting the check on other rows raises this handler again, the nested
        /// call skips the propagation and only refreshes warnings.
        /// </summary>
        private bool isProcessingOnAppointmentTypeCommunicationMethodViewModelPropertyChanged = false;
        /// <summary>
        /// Handles a check change on any row. A child row updates its group row, and a group row
        /// pushes its state to every child row in its group. Every row with a sub-level then
        /// recounts its checked children, and each IsChecked change, even a nested one, refreshes
        /// warnings and the save state.
        /// </summary>
        private void OnAppointmentTypeCommunicationMethodViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != "IsChecked")
                return;

            if (!isProcessingOnAppointmentTypeCommunicationMethodViewModelPropertyChanged)
            {
                isProcessingOnAppointmentTypeCommunicationMethodViewModelPropertyChanged = true;
                try
                {
                    AppointmentTypeCommunicationMethodBatchTimeSlotViewModel item = sender as AppointmentTypeCommunicationMethodBatchTimeSlotViewModel;

                    if(item != null)
                    {
                        // Matches the sender by reference; a sender not in the current collection
                        // finds nothing, and the group syncing is skipped.
                        var itemInList = AppointmentTypeCommunicationMethodBatchTimeSlots
                                            .Where(i => i == sender)
                                            .FirstOrDefault();

                        if(itemInList != null)
                        {
                            // If I click an appointment type, the parent group is checked only when all its appointment types are checked
                            if(item.AppointmentTypeGroup == AppointmentTypeGroup.None)
                            {
                                // The parent is the first group row whose group includes this
                                // row's type. For example, with three vaccination rows of which
                                // two are checked, checking the third checks the group, and
                                // unchecking any one clears it.
                                var itemInListParent = AppointmentTypeCommunicationMethodBatchTimeSlots
                                                        .Where(i => i.IsGroup && i.AppointmentTypeCommunicationMethodBatchTimeSlot.AppointmentTypeGroup.IsAppointmentTypeIncludeInGroup(itemInList.AppointmentType))
                                                        .FirstOrDefault();
                                if (itemInListParent != null)
                                    itemInListParent.SetIsChecked(AppointmentTypeCommunicationMethodBatchTimeSlots
                                        .Where(i =>
                                            itemInListParent.AppointmentTypeCommunicationMethodBatchTimeSlot.AppointmentTypeGroup
                                                .IsAppointmentTypeIncludeInGroup(i.AppointmentType) &&
                                            !i.IsCaption)
                                        .All(i => i.IsChecked));
                            }
                            // If I click a group, I select and unselect all appointment types that have this group as parent
                            else
                            {
                                // Caption and group rows are left alone; only real type-and-method
                                // rows copy the group row's new state.
                                foreach (var appTypeCommMethod in AppointmentTypeCommunicationMethodBatchTimeSlots)
                                    if (!appTypeCommMethod.IsGroup &&
                                        !appTypeCommMethod.IsCaption &&
                                        item.AppointmentTypeGroup.IsAppointmentTypeIncludeInGroup(appTypeCommMethod.AppointmentType))
                                        appTypeCommMethod.SetIsChecked(itemInList.IsChecked);
                            }
                        }
                        // For each row with a sub-level, counts the checked children that are
                        // neither groups nor captions and whose Parent or RootParent is that row.
                        // A level-1 row therefore counts both its level-2 and level-3 descendants.
                        foreach (var node in AppointmentTypeCommunicationMethodBatchTimeSlots)
                        {
                            if (node.HasSubLevel)
                                node.CheckedSubLevelCount = AppointmentTypeCommunicationMethodBatchTimeSlots.Count(ts =>
                                    !ts.IsGroup && 
                                    !ts.IsCaption && 
                                    (ts.Parent == node || ts.RootParent == node) && 
                                    ts.IsChecked);

                            // Each row is told to refresh, whether or not its count changed.
                            node.RaisePropertyChanged();
                        }
                    }
                }
                finally
                {
                    isProcessingOnAppointmentTypeCommunicationMethodViewModelPropertyChanged = false;
                }

            }

            // These run even when the guard skipped the work, so a nested change still updates the
            // warnings and the Save button.
            this.RaisePropertyChanged(() => HasWarnings);
            this.RaisePropertyChanged(() => WarningMessages);

            this.SaveCommand.RaiseCanExecuteChanged();
        }


        private AppointmentTypeCommunicationMethodBatchTimeSlotViewModel
            CreateAppointmentTypeCommunicationMethodBatchTimeSlotViewModel(AppointmentTypeCommunicationMethodBatchTimeSlotDataContract appointmentTypeCommunicationMethod, AppointmentTypeCommunicationMethodBatchTimeSlotViewModel parent, AppointmentTypeCommunicationMethodBatchTimeSlotViewModel rootParent)
        {
            // Each row gets its own view model from the factory and is hooked to the check handler
            // here; this is how every row's changes reach
            // OnAppointmentTypeCommunicationMethodViewModelPropertyChanged.
            AppointmentTypeCommunicationMethodBatchTimeSlotViewModel viewModel = GetViewModelFactory<AppointmentTypeCommunicationMethodBatchTimeSlotViewModel>().Value;
            viewModel.Parent = parent;
            viewModel.RootParent = rootParent;
            viewModel.AppointmentTypeCommunicationMethodBatchTimeSlot = appointmentTypeCommunicationMethod;
            viewModel.PropertyChanged += OnAppointmentTypeCommunicationMethodViewModelPropertyChanged;
            return viewModel;
        }

        /// <summary>
        /// Prepares the panel for a new batch: a new BatchOperationId so completion events from
        /// earlier saves are ignored, any pending waiter cancelled, the row tree rebuilt and the
        /// fields set to defaults. AgendaViewModel must be set first.
        /// </summary>
        public void ResetValues()
        {
            if (_appointmentTypeCommunicationMethodBatchTimeSlots == null)
                _appointmentTypeCommunicationMethodBatchTimeSlots = new ObservableCollection<AppointmentTypeCommunicationMethodBatchTimeSlotViewModel>();

            IsCreationProcessing = false;
            BatchOperationId = Guid.NewGuid();
            // Cancelling ends the delay of a wait left from a previous save.
            if (_operationCompletedWaiterToken != null)
                _operationCompletedWaiterToken.Cancel();
            _appointmentTypeCommunicationMethodBatchTimeSlots.Clear();
            var batchCreateTimeSlots = BuildBatchCreateTimeSlotList();
            AppointmentTypeCommunicationMethodBatchTimeSlotViewModel currentParent = null;
            AppointmentTypeCommunicationMethodBatchTimeSlotViewModel currentRootParent = null;
            List<AppointmentTypeCommunicationMethodBatchTimeSlotViewModel> newValues = new List<AppointmentTypeCommunicationMethodBatchTimeSlotViewModel>();
            // Rows arrive flat in display order, so each row hangs under the most recent row of
            // the level above. Level 1 starts a new top node and level 2 becomes its child. Level
            // 3 gets Parent set to the latest level-2 node and RootParent to the latest level-1
            // node. Example: rows at levels 1, 2, 3, 3 give one top node with a sub-level, one
            // level-2 node with a sub-level and two leaves.
            foreach (var batchCreateTimeSlot in batchCreateTimeSlots)
            {
                if (batchCreateTimeSlot.Level == 1)
                {
                    currentParent = CreateAppointmentTypeCommunicationMethodBatchTimeSlotViewModel(batchCreateTimeSlot, null, null);
                    newValues.Add(currentParent);
                }
                else if (batchCreateTimeSlot.Level == 2)
                {
                    // A level-2 or level-3 row marks the node above it as having a sub-level and
                    // resets that node's count to 0; the check handler recalculates the count
                    // later.
                    currentParent.HasSubLevel = true;
                    currentParent.CheckedSubLevelCount = 0;
                    currentRootParent = CreateAppointmentTypeCommunicationMethodBatchTimeSlotViewModel(batchCreateTimeSlot, currentParent, null);
                    newValues.Add(currentRootParent);
                }
                else if (batchCreateTimeSlot.Level == 3)
                {
                    currentRootParent.HasSubLevel = true;
                    currentRootParent.CheckedSubLevelCount = 0;
                    newValues.Add(CreateAppointmentTypeCommunicationMethodBatchTimeSlotViewModel(batchCreateTimeSlot, currentRootParent, currentParent));
                }
            }
            // A fresh collection, so the notice below makes bindings pick up the new rows.
            _appointmentTypeCommunicationMethodBatchTimeSlots = new ObservableCollection<AppointmentTypeCommunicationMethodBatchTimeSlotViewModel>(newValues);
            this.RaisePropertyChanged(() => AppointmentTypeCommunicationMethodBatchTimeSlots);

            #region New TimeSlot
            // Defaults: start today, no end date, Monday to Friday checked, no times or duration,
            // the clear-assignment entry selected and the online flag taken from the calendar
            // service. The empty fields keep warnings in place until the user fills them.
            StartDate = DateTime.Today;
            EndDate = null;
            var daysOfWeek = new[] { DayOfWeek.Monday, DayOfWeek.Tuesday, DayOfWeek.Wednesday, DayOfWeek.Thursday, DayOfWeek.Friday};
            // When DaysOfWeek is not built yet, the weekday defaults are skipped.
            if (DaysOfWeek != null)
                foreach (var d in DaysOfWeek)
                    d.IsChecked = daysOfWeek.Contains(d.DayOfWeek);
            StartTime = null;
            EndTime = null;
            TimeSlotMinutesDuration = null;
            // Selects the Guid.Empty entry, which ReadApplicationUsers puts first, so no user is
            // assigned by default.
            SelectedApplicationUser = ApplicationUsers?.FirstOrDefault(au => au.UniqueId == Guid.Empty);
            IsOnline = IsOnlineCalendarActive;
            #endregion
        }
        
        /// <summary>
        /// Builds one message per missing or invalid input, joined by new lines; with no problems
        /// the result is an empty string. The last check needs start, end and duration: a 09:00
        /// start with 30 minutes ends at 09:30, later than a 09:20 end, so it warns.
        /// </summary>
        protected override string GetWarningMessages()
        {
            var warnings = new List<string>();
            if (!StartDate.HasValue)
                warnings.Add(BatchCreateTimeSlotViewModelResources.StartDateMandatory);
            if (!EndDate.HasValue)
                warnings.Add(BatchCreateTimeSlotViewModelResources.EndDateMandatory);
            if (!DaysOfWeek.Any(d => d.IsChecked))
                warnings.Add(BatchCreateTimeSlotViewModelResources.OneDayOfWeekMandatory);
            if (!StartTime.HasValue)
                warnings.Add(BatchCreateTimeSlotViewModelResources.StartTimeMandatory);
            if (!EndTime.HasValue)
                warnings.Add(BatchCreateTimeSlotViewModelResources.EndTimeMandatory);
            if (!TimeSlotMinutesDuration.HasValue || TimeSlotMinutesDuration < 1)
                warnings.Add(BatchCreateTimeSlotViewModelResources.TimeSlotDurationMandatory);
            // Only checked rows that are neither captions nor groups count as a selected type.
            if (GetSelectedAppointmentTypes().Count == 0)
                warnings.Add(BatchCreateTimeSlotViewModelResources.OneTypeMandatory);

            if (StartTime.HasValue && EndTime.HasValue && TimeSlotMinutesDuration.HasValue &&
                StartTime.Value.AddMinutes(TimeSlotMinutesDuration.Value) > EndTime.Value)
                warnings.Add(BatchCreateTimeSlotViewModelResources.TimeSlotDurationExceedsEndTime);

            return string.Join(Environment.NewLine, warnings);
        }


        private IEnumerable<ApplicationUserDataContract> ReadApplicationUsers()
        {
            // Builds the picker list: first an entry with Guid.Empty whose label is the localized
            // clear-assignment text, then the tenant users that are not deactivated, in the order
            // the context returns them.
            ApplicationUserDataContract[] allUsers = ViewModelFactory.ApplicationContext.GetAllCurrentTenantUsers();

            var users = new List<ApplicationUserDataContract>();
            users.Add(new ApplicationUserDataContract
            {
                UniqueId = System.Guid.Empty,
                FirstName = Pharmacy.Presentation.Module.Agenda.Resources.Global.ClearAssigned,
            });
            users.AddRange(allUsers.Where(u => !u.IsDeactivated).ToArray());
            return users;
        }

        /// <summary>
        /// Turns each checked real row into a type-and-method pair, so captions and group headers
        /// never reach the request. A missing collection yields an empty list, which
        /// GetWarningMessages reports.
        /// </summary>
        private List<AppointmentTypeCommunicationMethodDataContract> GetSelectedAppointmentTypes()
        {
            if (AppointmentTypeCommunicationMethodBatchTimeSlots == null)
                return new List<AppointmentTypeCommunicationMethodDataContract>();
            return AppointmentTypeCommunicationMethodBatchTimeSlots
                .Where(i => i.IsChecked && !i.IsCaption && !i.IsGroup)
                .Select(i => new AppointmentTypeCommunicationMethodDataContract
                {
                    AppointmentType = i.AppointmentTypeCommunicationMethodBatchTimeSlot.AppointmentType,
                    AppointmentCommunicationMethod = i.AppointmentTypeCommunicationMethodBatchTimeSlot.AppointmentCommunicationMethod
                })
                .ToList();
        }
        /// <summary>
        /// Packs the form into the request. Only checked weekdays are sent, and the
        /// clear-assignment entry or no selection becomes a null user id. The GetValueOrDefault
        /// calls and the 0-minute fallback matter only if this runs with warnings present, since
        /// Save is disabled otherwise.
        /// </summary>
        private BatchCreateTimeSlotDataContract CreateBatchCreateTimeSlotDataContract()
        {
            var daysOfWeek = DaysOfWeek.Where(d => d.IsChecked)
                                       .Select(d => d.DayOfWeek)
                                       .ToArray();
            Guid? appUserUid = (SelectedApplicationUser != null && !SelectedApplicationUser.UniqueId.Equals(Guid.Empty))
                                    ? (Guid?)SelectedApplicationUser.UniqueId
                                    : null;
            return new BatchCreateTimeSlotDataContract()
            {
                StartDate = StartDate.GetValueOrDefault(),
                EndDate = EndDate.GetValueOrDefault(),
                DaysOfWeek = daysOfWeek,
                BatchOperationId = this.BatchOperationId,
                StartTime = StartTime.GetValueOrDefault(),
                EndTime = EndTime.GetValueOrDefault(),
                TimeSlotDuration = TimeSpan.FromMinutes(TimeSlotMinutesDuration ?? 0),
                ApplicationUserUniqueId = appUserUid,
                AllowedAppointmentTypeCommunicationMethods = GetSelectedAppointmentTypes(),
                IsOnline = IsOnline
            };
        }

        /// <summary>
        /// Flattens the active appointment types into display rows, one per communication method
        /// that both the type and the setup allow. Phone and InPerson need the matching flag on the
        /// type and in the configured ContactMethodsAllowedForAppointments; VirtualVisit needs the
        /// type flag plus an active virtual visit service. Other types get no method rows. Ordinary
        /// types sit at level 1, groupable ones at level 2, and vaccination and
        /// general-consultation types drop to level 3 below a level-2 caption.
        /// </summary>
        private List<AppointmentTypeCommunicationMethodBatchTimeSlotDataContract> BuildBatchCreateTimeSlotList()
        {
            var communicationMethodsAllowedForAppointments = ViewModelFactory.ApplicationContext.GetConfiguration<AllowedAppointmentCommunicationMethods>(ConfigurationProperty.ContactMethodsAllowedForAppointments);

            List<AppointmentTypeCommunicationMethodBatchTimeSlotDataContract> appointmentTypeCommunicationMethodBatchTimeSlots = new List<AppointmentTypeCommunicationMethodBatchTimeSlotDataContract>();
            // Only active types are used, with main types taken before sub types; the final order
            // is set by the sort after the loop.
            foreach (AppointmentTypeDataContract appointmentType in AgendaViewModel.GetAppointmentTypes()
                .Where(i => i.Active)
                .OrderBy(at => at.IsSubType))
            {
                bool saveAsCaptionOne = false;
                bool saveAsCaptionTwo = false;
                bool saveHome = false;
                bool saveInPerson = false;
                bool saveVirtual = false;

                // The level chosen here can still be raised to 3 below.
                int level = appointmentType.IsGroupable() ? 2 : 1;

                if (!appointmentType.IsOther())
                {
                    saveHome = appointmentType.AllowedAppointmentCommunicationMethods.HasFlag(AllowedAppointmentCommunicationMethods.AuthorizePhone) && communicationMethodsAllowedForAppointments.HasFlag(AllowedAppointmentCommunicationMethods.AuthorizePhone);
                    saveInPerson = appointmentType.AllowedAppointmentCommunicationMethods.HasFlag(AllowedAppointmentCommunicationMethods.AuthorizeInPerson) && communicationMethodsAllowedForAppointments.HasFlag(AllowedAppointmentCommunicationMethods.AuthorizeInPerson);
                    saveVirtual = appointmentType.AllowedAppointmentCommunicationMethods.HasFlag(AllowedAppointmentCommunicationMethods.AuthorizeVirtualVisit) && ViewModelFactory.ApplicationContext.IsVirtualVisitActive();
                }

                if (appointmentType.IsVaccination())
                {
                    level = 3;
                    saveAsCaptionOne = true;
                }
                // A vaccination caption is added only when at least one method is offered, and only
                // once per AppointmentType value.
                if (saveAsCaptionOne && (saveHome || saveInPerson || saveVirtual)
                    && !appointmentTypeCommunicationMethodBatchTimeSlots.Any(i => i.AppointmentType.AppointmentType == appointmentType.AppointmentType && i.IsCaption))
                {
                    appointmentTypeCommunicationMethodBatchTimeSlots.Add(new AppointmentTypeCommunicationMethodBatchTimeSlotDataContract()
                    {
                        AppointmentType = appointmentType,
                        IsCaption = true,
                        Level = 2
                    });
                }

                // Unlike the vaccination caption, this caption is added even when the type offers
                // no method, and duplicates are detected by Name rather than by AppointmentType
                // value.
                if (appointmentType.IsGeneralConsultation())
                {
                    level = 3;
                    saveAsCaptionTwo = true;
                }
                if (saveAsCaptionTwo
                    && !appointmentTypeCommunicationMethodBatchTimeSlots.Any(i => i.AppointmentType.Name == appointmentType.Name && i.IsCaption))
                {
                    appointmentTypeCommunicationMethodBatchTimeSlots.Add(new AppointmentTypeCommunicationMethodBatchTimeSlotDataContract()
                    {
                        AppointmentType = appointmentType,
                        IsCaption = true,
                        Level = 2
                    });
                }

                // Each method row repeats the type with one method and the level chosen above, so
                // a type allowing all three methods yields three rows.
                if (saveHome)
                    appointmentTypeCommunicationMethodBatchTimeSlots.Add(new AppointmentTypeCommunicationMethodBatchTimeSlotDataContract()
                    {
                        AppointmentType = appointmentType,
                        AppointmentCommunicationMethod = AppointmentCommunicationMethod.Phone,
                        Level = level
                    });
                if (saveInPerson)
                    appointmentTypeCommunicationMethodBatchTimeSlots.Add(new AppointmentTypeCommunicationMethodBatchTimeSlotDataContract()
                    {
                        AppointmentType = appointmentType,
                        AppointmentCommunicationMethod = AppointmentCommunicationMethod.InPerson,
                        Level = level
                    });
                if (saveVirtual)
                    appointmentTypeCommunicationMethodBatchTimeSlots.Add(new AppointmentTypeCommunicationMethodBatchTimeSlotDataContract()
                    {
                        AppointmentType = appointmentType,
                        AppointmentCommunicationMethod = AppointmentCommunicationMethod.VirtualVisit,
                        Level = level
                    });
            }
            // Final order puts non-Other types first, then sorts by display text, group and
            // method, so the rows of one type stay together with their methods in enum order.
            appointmentTypeCommunicationMethodBatchTimeSlots = appointmentTypeCommunicationMethodBatchTimeSlots
                            .OrderBy(i => i.AppointmentType.IsOther())
                            .ThenBy(i => i.ToDisplayAppointmentTypeText())
                            .ThenBy(i => i.AppointmentTypeGroup)
                            .ThenBy(i => i.AppointmentCommunicationMethod)
                            .ToList();

            // A group header is inserted just before the first vaccination row whose type has no
            // ParentName. Group headers carry only a group and level 1, with no type or method;
            // with no such row, no header is added.
            var vaccination = appointmentTypeCommunicationMethodBatchTimeSlots
                .FirstOrDefault(i => i.AppointmentType.IsVaccination() && i.AppointmentType.ParentName == null);
            if (vaccination != null)
                appointmentTypeCommunicationMethodBatchTimeSlots
                    .Insert(appointmentTypeCommunicationMethodBatchTimeSlots.IndexOf(vaccination), new AppointmentTypeCommunicationMethodBatchTimeSlotDataContract()
                    {
                        AppointmentTypeGroup = AppointmentTypeGroup.AllVaccination,
                        Level = 1
                    });

            // Looked up after the vaccination header was inserted, so the index comes from the
            // updated list.
            var generalConsultation = appointmentTypeCommunicationMethodBatchTimeSlots
                .FirstOrDefault(i => i.AppointmentType.IsGeneralConsultation() && i.AppointmentType.ParentName == null);
            if (generalConsultation != null)
                appointmentTypeCommunicationMethodBatchTimeSlots
                    .Insert(appointmentTypeCommunicationMethodBatchTimeSlots.IndexOf(generalConsultation), new AppointmentTypeCommunicationMethodBatchTimeSlotDataContract()
                    {
                        AppointmentTypeGroup = AppointmentTypeGroup.AllGeneralConsultation,
                        Level = 1
                    });

            return appointmentTypeCommunicationMethodBatchTimeSlots;
        }

        /// <summary>
        /// After the base update, the user list is dropped so its next read rebuilds it with the
        /// clear-assignment label in the new language, and every row is told of the culture change.
        /// </summary>
        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);
            _applicationUsers = null;
            this.RaisePropertyChanged(() => ApplicationUsers);
            if (AppointmentTypeCommunicationMethodBatchTimeSlots != null)
            {
                foreach (AppointmentTypeCommunicationMethodBatchTimeSlotViewModel appointmentTypeCommunicationMethodBatchTimeSlotViewModel in AppointmentTypeCommunicationMethodBatchTimeSlots)
                    appointmentTypeCommunicationMethodBatchTimeSlotViewModel.OnLanguageChange(culture);
            }
        }
    }
}
