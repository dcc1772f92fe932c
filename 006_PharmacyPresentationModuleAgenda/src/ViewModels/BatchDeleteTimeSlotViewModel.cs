/*
 * Drives the batch deletion form of the agenda: it collects a date range, weekdays, a time window
 * and a user filter, builds a BatchDeleteTimeSlotDataContract and hands it to the appointment
 * controller. Completion comes back asynchronously as a BatchOperationCompleteEvent matched by
 * BatchOperationId, which hides the form through AgendaViewModel and clears the processing flag,
 * while a two-minute wait closes the form if no matching event arrives. ResetValues sets the
 * defaults and issues the operation id that events are matched against. AgendaViewModel has to be
 * assigned before saving or cancelling.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Agenda;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Module.Agenda.ViewModels.Interfaces;
using Pharmacy.Presentation.PrismEvent;
using Microsoft.Practices.Prism.Commands;

namespace Pharmacy.Presentation.Module.Agenda.ViewModels
{
    public class BatchDeleteTimeSlotViewModel : BatchTimeSlotViewModelBase
    {
        private readonly IAppointmentController _appointmentController;

        public IAgendaViewModel AgendaViewModel { get; set; }

        private bool _isAllUsersChecked;
        public bool IsAllUsersChecked
        {
            get { return _isAllUsersChecked; }
            set
            {
                _isAllUsersChecked = value;
                RaisePropertyChanged(() => IsAllUsersChecked);
            }
        }

        /// <summary>
        /// Part of SaveCommandCanExecute, so unlike the other filter flags its setter re-evaluates
        /// the save command.
        /// </summary>
        private bool _isSpecificUserChecked;
        public bool IsSpecificUserChecked
        {
            get { return _isSpecificUserChecked; }
            set
            {
                _isSpecificUserChecked = value;
                RaisePropertyChanged(() => IsSpecificUserChecked);
                SaveCommand.RaiseCanExecuteChanged();
            }
        }

        private bool _isDeleteProcessing;
        /// <summary>
        /// While true, SaveCommand and CancelCommand both report they cannot execute;
        /// BatchDeleteComplete and ResetValues clear it.
        /// </summary>
        public bool IsDeleteProcessing
        {
            get { return _isDeleteProcessing; }
            set
            {
                _isDeleteProcessing = value;
                RaisePropertyChanged(() => IsDeleteProcessing);
                SaveCommand.RaiseCanExecuteChanged();
                CancelCommand.RaiseCanExecuteChanged();
            }
        }

        private bool _isUnassignedChecked;
        public bool IsUnassignedChecked
        {
            get { return _isUnassignedChecked; }
            set
            {
                _isUnassignedChecked = value;
                RaisePropertyChanged(() => IsUnassignedChecked);
            }
        }

        private ObservableCollection<ApplicationUserDataContract> _applicationUsers;
        public ObservableCollection<ApplicationUserDataContract> ApplicationUsers
        {
            // Built on first read from the tenant's non-deactivated users and then cached;
            // OnLanguageChange drops the cache so the next read rebuilds it.
            get
            {
                if (_applicationUsers == null)
                {
                    _applicationUsers = new ObservableCollection<ApplicationUserDataContract>(ReadApplicationUsers());
                }
                return _applicationUsers;
            }
        }

        private ApplicationUserDataContract _selectedApplicationUser;
        public ApplicationUserDataContract SelectedApplicationUser
        {
            get { return _selectedApplicationUser; }
            set
            {
                _selectedApplicationUser = value;
                RaisePropertyChanged(() => SelectedApplicationUser);
                SaveCommand.RaiseCanExecuteChanged();
            }
        }

        private CancellationTokenSource _operationCompletedWaiterToken;

        public BatchDeleteTimeSlotViewModel(IAppointmentController appointmentController)
            : base(typeof(BatchCreateTimeSlotViewModel).Name)
        {
            _appointmentController = appointmentController;
            // The event is handled on the UI thread because the handler changes bound properties
            // and command states.
            EventManager.Subscribe<BatchOperationCompleteEvent>(e => Dispatcher.LaunchInUiThread(() => BatchDeleteComplete(e)));
        }

        protected override void SaveCommandExecute()
        {
            IsDeleteProcessing = true;
            // The controller callback is empty; the outcome is taken from the completion event
            // instead, and the wait below closes the form if that event never comes.
            _appointmentController.BatchDeleteTimeSlot(CreateBatchDeleteTimeSlotDataContract(), r => { });
            WaitForTaskCompletion();
        }

        /// <summary>
        /// Either way the form is closed through CancelCommandExecute: after the two-minute delay,
        /// or when the token is cancelled, because the cancelled Task.Delay throws and the catch
        /// path runs.
        /// </summary>
        private async void WaitForTaskCompletion()
        {
            try
            {
                _operationCompletedWaiterToken = new CancellationTokenSource();
                await Task.Delay(new TimeSpan(0, 2, 0), _operationCompletedWaiterToken.Token);
                Dispatcher.LaunchInUiThread(() => CancelCommandExecute());
            }
            catch
            {
                Dispatcher.LaunchInUiThread(() => CancelCommandExecute());
            }
        }

        private void BatchDeleteComplete(BatchOperationCompleteEvent batchEventOperationArguments)
        {
            // Events for other batch operations carry a different id and are ignored; a match
            // hides the form, releases the buttons and cancels the pending wait.
            if (batchEventOperationArguments != null && batchEventOperationArguments.BatchOperationId == BatchOperationId)
            {
                AgendaViewModel.IsBatchDeleteTimeSlotVisible = false;
                IsDeleteProcessing = false;
                _operationCompletedWaiterToken.Cancel();
            }
        }

        protected override bool SaveCommandCanExecute()
        {
            // Saving needs no date-range error, no missing field, a chosen user when the
            // specific-user filter is on, and no delete in progress; for example, ticking the
            // specific-user option with no user selected keeps Save disabled.
            return !HasErrors && !HasWarnings && (!IsSpecificUserChecked || SelectedApplicationUser != null) && !IsDeleteProcessing;
        }

        /// <summary>
        /// Only hides the form; it is also called directly by the timeout path and by the
        /// ApplicationInactiveEvent subscription in the base class, bypassing
        /// CancelCommandCanExecute.
        /// </summary>
        protected override void CancelCommandExecute()
        {
            AgendaViewModel.IsBatchDeleteTimeSlotVisible = false;
        }

        protected override bool CancelCommandCanExecute()
        {
            return !IsDeleteProcessing;
        }

        public void ResetValues()
        {
            StartDate = DateTime.Today;
            IsDeleteProcessing = false;
            // A fresh id per reset, so a completion event from an earlier run cannot close this
            // one.
            BatchOperationId = Guid.NewGuid();

            // Stops a wait left from a previous save; see WaitForTaskCompletion for what the
            // cancellation then triggers.
            if (_operationCompletedWaiterToken != null)
                _operationCompletedWaiterToken.Cancel();

            EndDate = null;

            // Monday to Friday are ticked and the weekend left clear; the end date and times start
            // empty, so the form begins with warnings until they are filled in.
            var defaultSelectedDaysOfWeek = new[] { DayOfWeek.Monday, DayOfWeek.Tuesday, DayOfWeek.Wednesday, DayOfWeek.Thursday, DayOfWeek.Friday };
            if (DaysOfWeek != null)
            {
                foreach (var d in DaysOfWeek)
                    d.IsChecked = defaultSelectedDaysOfWeek.Contains(d.DayOfWeek);
            }

            StartTime = null;
            EndTime = null;
            IsAllUsersChecked = true;

            // Preselects the signed-in user when that user is among the active tenant users;
            // otherwise the previous selection is kept.
            if (ViewModelFactory.ApplicationContext.ActiveUser != null && ViewModelFactory.ApplicationContext.ActiveUser.UserUid != Guid.Empty)
            {
                var applicationUser = ApplicationUsers.FirstOrDefault(i => i.UniqueId == ViewModelFactory.ApplicationContext.ActiveUser.UserUid);
                if (applicationUser != null)
                {
                    SelectedApplicationUser = applicationUser;
                }
            }
        }

        protected override string GetWarningMessages()
        {
            // Each missing field adds one line; an empty result makes HasWarnings false.
            var warnings = new List<string>();

            if (!StartDate.HasValue)
                warnings.Add(Resources.BatchCreateTimeSlotViewModel.StartDateMandatory);

            if (!EndDate.HasValue)
                warnings.Add(Resources.BatchCreateTimeSlotViewModel.EndDateMandatory);

            if (!DaysOfWeek.Any(d => d.IsChecked))
                warnings.Add(Resources.BatchCreateTimeSlotViewModel.OneDayOfWeekMandatory);

            if (!StartTime.HasValue)
                warnings.Add(Resources.BatchCreateTimeSlotViewModel.StartTimeMandatory);

            if (!EndTime.HasValue)
                warnings.Add(Resources.BatchCreateTimeSlotViewModel.EndTimeMandatory);

            return string.Join(Environment.NewLine, warnings);
        }

        private IEnumerable<ApplicationUserDataContract> ReadApplicationUsers()
        {
            var users = ViewModelFactory.ApplicationContext.GetAllCurrentTenantUsers();
            var applicationUsers = new List<ApplicationUserDataContract>(users.Where(u => !u.IsDeactivated));
            return applicationUsers;
        }

        private BatchDeleteTimeSlotDataContract CreateBatchDeleteTimeSlotDataContract()
        {
            // Sends only the ticked weekdays, in the collection's order.
            var daysOfWeek = DaysOfWeek.Where(d => d.IsChecked).Select(d => d.DayOfWeek).ToArray();

            var inChargeFilter = BatchDeleteTimeSlotInChargeFilter.AllUsers;

            // SpecificUser takes precedence over Unassigned, and AllUsers applies when neither is
            // ticked, whatever IsAllUsersChecked holds.
            if (IsSpecificUserChecked)
                inChargeFilter = BatchDeleteTimeSlotInChargeFilter.SpecificUser;
            else if (IsUnassignedChecked) inChargeFilter = BatchDeleteTimeSlotInChargeFilter.Unassigned;

            // The id is sent whenever a user is selected, even if the filter is not
            // SpecificUser. ResetValues usually preselects the active user.
            var applicationUserUniqueId = SelectedApplicationUser != null ? SelectedApplicationUser.UniqueId : (Guid?)null;

            // Save is disabled while any of these values is null, since each null produces a
            // warning.
            return new BatchDeleteTimeSlotDataContract
            {
                StartDate = StartDate.GetValueOrDefault(),
                EndDate = EndDate.GetValueOrDefault(),
                DaysOfWeek = daysOfWeek,
                StartTime = StartTime.GetValueOrDefault(),
                EndTime = EndTime.GetValueOrDefault(),
                InChargeFilter = inChargeFilter,
                ApplicationUserUniqueId = applicationUserUniqueId,
                BatchOperationId = BatchOperationId
            };
        }

        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);

            // Clearing the cache and raising the property makes bindings re-read the user list
            // after a language change.
            _applicationUsers = null;
            RaisePropertyChanged(() => ApplicationUsers);
        }
    }
}
