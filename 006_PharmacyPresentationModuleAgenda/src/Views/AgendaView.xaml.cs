/*
 * Hosts the agenda's schedule control and connects it to an AgendaViewModel. The constructor hands
 * the view model the schedule control, forwards appointment edit, create and delete events and
 * occurrence filtering to it, and sets the time-ruler format. Dialog events from the schedule
 * control record whichever appointment, recurrence, confirm or recurrence-choice dialog is shown
 * and update view-model flags. Editing an appointment first takes a time-slot lock, which is
 * released when that dialog closes. Events from the application's event aggregator can confirm the
 * appointment dialog, cancel every recorded dialog, or reapply culture-dependent formatting and
 * templates.
 */
using Infrastructure.Common.Extension;
using Infrastructure.WPF.PrismEvent;
using Microsoft.Practices.Prism.Events;
using CommonServiceLocator;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Agenda.ViewModels;
using Pharmacy.Presentation.PrismEvent;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Animation;
using Telerik.Windows.Controls.ScheduleView;
using AppointmentDialogViewModel = Telerik.Windows.Controls.AppointmentDialogViewModel;

namespace Pharmacy.Presentation.Module.Agenda.Views
{
    public partial class AgendaView : UserControl
    {
        #region Constructors

        public AgendaView()
        {
            InitializeComponent();

            // TryCreate may give null; then DataContext is null and the view-model hookups below
            // are skipped, while the three schedule handlers are still attached.
            AgendaViewModel viewModel = ViewModelCreator.TryCreate<AgendaViewModel>();
            if (viewModel != null)
                viewModel.ScheduleView = this.ScheduleView;

            DataContext = viewModel;

            ScheduleView.ShowDialog += OnScheduleViewShowDialog;
            ScheduleView.DialogClosing += OnScheduleViewDialogClosing;
            ScheduleView.VisibleRangeChanged += OnScheduleViewVisibleRangeChanged;

            //Bind to schedule view events
            if (viewModel != null)
            {
                ScheduleView.AppointmentEditing += viewModel.AppointmentEditingEvent;
                ScheduleView.AppointmentEdited += viewModel.AppointmentEditedEvent;
                ScheduleView.AppointmentCreating += viewModel.AppointmentCreatingEvent;
                ScheduleView.AppointmentCreated += viewModel.AppointmentCreatedEvent;
                ScheduleView.AppointmentDeleting += viewModel.AppointmentDeletingEvent;
                ScheduleView.AppointmentDeleted += viewModel.AppointmentDeletedEvent;
                // Every view definition gets the same filter, so switching between views keeps the
                // same occurrence filtering.
                foreach (var viewDefinition in ScheduleView.ViewDefinitions)
                    viewDefinition.OccurrenceFilter += viewModel.OccurrenceFilter;
            }

            // Runs before subscribing, so the ruler format matches the current culture even if no
            // language change is ever published.
            SetTimeFormat();

            SubscribeEvents();
        }

        #endregion

        #region Event Handlers

        private void OnScheduleViewShowDialog(object sender, ShowDialogEventArgs args)
        {
            // Each dialog kind is stored in its own field so CloseDialogs and
            // OnConfirmAgendaDialog can act on it later.
            if (args.DialogViewModel is AppointmentDialogViewModel)
            {
                AppointmentDialogViewModel viewModel = args.DialogViewModel as AppointmentDialogViewModel;
                // Only Edit mode tries the lock; other modes open without one.
                if (viewModel.ViewMode == AppointmentViewMode.Edit)
                {
                    //Edit appointment
                    // Try to lock the time slot
                    if (!(DataContext as AgendaViewModel).TryLockTimeSlot())
                    {
                        (DataContext as AgendaViewModel).IsTimeSlotLockedPopupVisible = true;
                        // Cancelling stops the dialog from opening, and the early return leaves
                        // _appointmentDialog and IsDialogOpen untouched.
                        args.Cancel = true;
                        return;
                    }
                }
                _appointmentDialog = viewModel;

                (DataContext as AgendaViewModel).IsDialogOpen = true;
                (DataContext as AgendaViewModel).AppointmentDialogViewModel.TelerikAppointmentDialog = _appointmentDialog;
            }
            else if (args.DialogViewModel is RecurrenceDialogViewModel)
            {
                RecurrenceDialogViewModel viewModel = args.DialogViewModel as RecurrenceDialogViewModel;
                _recurrenceDialog = viewModel;

                // A recurrence with no end date is switched to the repeat-until range with
                // RecursUntil one year from now, so the dialog never opens on an open-ended
                // series.
                if (_recurrenceDialog.RecurrenceRangeType == RecurrenceRangeType.NoEndDate)
                {
                    _recurrenceDialog.RecurrenceRangeType = RecurrenceRangeType.RecursUntil;
                    _recurrenceDialog.RecursUntil = DateTime.Now.AddYears(1);
                }
            }
            else if (args.DialogViewModel is ConfirmDialogViewModel)
            {
                ConfirmDialogViewModel viewModel = args.DialogViewModel as ConfirmDialogViewModel;
                _confirmDialog = viewModel;
            }
            else if (args.DialogViewModel is RecurrenceChoiceDialogViewModel)
            {
                RecurrenceChoiceDialogViewModel viewModel = args.DialogViewModel as RecurrenceChoiceDialogViewModel;
                _recurrenceChoiceDialog = viewModel;
                // A handler is added each time this dialog kind is shown; it copies the user's
                // series-or-occurrence choice into the view model.
                _recurrenceChoiceDialog.Confirmed += OnRecurrenceChoiceDialogConfirmed;
            }
        }

        private void OnScheduleViewDialogClosing(object sender, CancelRoutedEventArgs e)
        {
            if (e is CloseDialogEventArgs)
            {
                CloseDialogEventArgs args = e as CloseDialogEventArgs;
                // A null DialogResult skips all the work below, so the slot lock and IsDialogOpen
                // are reset only when the dialog reports true or false.
                if (args.DialogResult.HasValue)
                {
                    if (args.DialogResult.Value)
                    {
                        if (args.DialogViewModel is RecurrenceChoiceDialogViewModel)
                        {
                            RecurrenceChoiceDialogViewModel viewModel = args.DialogViewModel as RecurrenceChoiceDialogViewModel;

                            // Finds the window hosting this dialog by matching its DataContext to
                            // the dialog view model, then turns off its animation.
                            SchedulerWindow window = RadWindowManager.Current.GetWindows().
                            OfType<SchedulerWindow>().FirstOrDefault(w => w.DataContext == viewModel);

                            if (window != null)
                            {
                                AnimationManager.SetIsAnimationEnabled(window, false);
                            }
                        }
                    }

                    // A cancelled appointment dialog puts the view model back into series mode
                    // with no selected occurrence, undoing any choice made in the
                    // recurrence-choice dialog.
                    if (!args.DialogResult.Value && args.DialogViewModel is AppointmentDialogViewModel)
                    {
                        (DataContext as AgendaViewModel).IsSeriesModeSelected = true;
                        (DataContext as AgendaViewModel).SelectedOccurrence = null;
                    }

                    if (args.DialogViewModel is AppointmentDialogViewModel)
                    {
                        AppointmentDialogViewModel viewModel = args.DialogViewModel as AppointmentDialogViewModel;
                        // Pairs with the lock taken in OnScheduleViewShowDialog for Edit mode, on
                        // both confirm and cancel.
                        if (viewModel.ViewMode == AppointmentViewMode.Edit)
                        {
                            //Edit appointment
                            // Release time slot
                            (DataContext as AgendaViewModel).TryReleaseTimeSlot();
                        }
                        (DataContext as AgendaViewModel).IsDialogOpen = false;
                    }
                }
            }
        }

        private void OnScheduleViewVisibleRangeChanged(object sender, EventArgs e)
        {
            if (ScheduleView == null)
                return;
            AgendaViewModel viewModel = DataContext as AgendaViewModel;
            // Passes the newly visible range to the view model; nothing happens when DataContext
            // is not an AgendaViewModel.
            if (viewModel != null)
                viewModel.VisibleRangeChangedEvent(ScheduleView.VisibleRange);
        }

        // Scroll to 7:00
        private void OnScheduleViewLayoutUpdated(object sender, EventArgs e)
        {
            if (ScheduleView != null && ScheduleView.ActiveViewDefinition is WeekViewDefinition)
            {
                // Unsubscribing first makes the scroll happen only once, on the first layout pass
                // that shows a week view; while another view definition is active the handler
                // stays attached.
                ScheduleView.LayoutUpdated -= OnScheduleViewLayoutUpdated;
                TimeSpan timeSpanToScroll;
                DateTime dateTimeToScroll = DateTime.MinValue;
                dateTimeToScroll = dateTimeToScroll.AddHours(7.0);
                // DateTime.MinValue has zero ticks, so adding 7 hours gives 7 × 36,000,000,000 =
                // 252,000,000,000 ticks, which becomes a TimeSpan of 07:00:00.
                timeSpanToScroll = TimeSpan.FromTicks(dateTimeToScroll.Ticks);
                ScheduleView.ScrollTimeRuler(timeSpanToScroll, true);
            }
        }

        private void OnRecurrenceChoiceDialogConfirmed(object sender, EventArgs e)
        {
            RecurrenceChoiceDialogViewModel vm = sender as RecurrenceChoiceDialogViewModel;
            if (vm != null)
            {
                (DataContext as AgendaViewModel).IsSeriesModeSelected = (bool)vm.IsSeriesModeSelected;
                (DataContext as AgendaViewModel).SelectedOccurrence = vm.Occurrence;
            }
        }

        private void OnRadDateTimePickerValidation(object sender, RoutedEventArgs e)
        {
            RadDateTimePicker rdtPicker = sender as RadDateTimePicker;
            AgendaViewModel viewModel = this.DataContext as AgendaViewModel;

            if (rdtPicker != null && viewModel != null)
            {
                // The picker is identified by its Name, so a picker with any other name changes
                // neither flag; empty or null text sets the matching flag to true.
                if (rdtPicker.Name.Equals("StartTimeDatePicker")) viewModel.AppointmentDialogViewModel.IsStartDateTimeEmpty = string.IsNullOrEmpty(rdtPicker.DateTimeText);
                if (rdtPicker.Name.Equals("EndTimeDatePicker")) viewModel.AppointmentDialogViewModel.IsEndDateTimeEmpty = string.IsNullOrEmpty(rdtPicker.DateTimeText);
            }
        }

        #endregion

        #region Private Methods

        private void OnLanguangeChanged(LanguageChangedEvent languageChangedEvent)
        {
            SetTimeFormat();

            // Workaround to refresh month names on radmonthview and radcalendar
            ControlTemplate templDayView = ScheduleView.Template;
            // Clearing and reassigning the same template makes the control apply it again.
            ScheduleView.Template = null;
            ScheduleView.Template = templDayView;

            ControlTemplate templMonthView = MonthCalendarOption.Template;
            MonthCalendarOption.Template = null;
            MonthCalendarOption.Template = templMonthView;
        }

        private void OnCloseAgendaDialogs(CloseAgendaDialogsEvent e)
        {
            CloseDialogs();
        }

        private void OnConfirmAgendaDialog(ConfirmAgendaDialogEvent e)
        {
            // Only the appointment dialog is confirmed; the field is cleared so a second event
            // does nothing.
            if (_appointmentDialog != null)
            {
                _appointmentDialog.Confirm();
                _appointmentDialog = null;
            }
        }

        private void SubscribeEvents()
        {
            // These subscriptions are made once per view instance, from the constructor.
            var eventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();
            eventAggregator.GetEvent<LanguageChangedEvent>().Subscribe(OnLanguangeChanged);
            eventAggregator.GetEvent<CloseAgendaDialogsEvent>().Subscribe(OnCloseAgendaDialogs);
            eventAggregator.GetEvent<ConfirmAgendaDialogEvent>().Subscribe(OnConfirmAgendaDialog);
            // Deactivation of the application cancels the recorded dialogs, the same as
            // CloseAgendaDialogsEvent.
            eventAggregator.GetEvent<ApplicationInactiveEvent>().Subscribe((e) => CloseDialogs());
        }

        private void SetTimeFormat()
        {
            // French cultures get a 24-hour ruler label such as 14:30; any other culture gets a
            // 12-hour one such as 2:30 PM.
            DayView.TimerulerMajorTickStringFormat =
                LocalizationManager.DefaultCulture.IsCultureFrench() ? "{0:HH:mm}" : "{0:h:mm tt}";
            WeekView.TimerulerMajorTickStringFormat =
                LocalizationManager.DefaultCulture.IsCultureFrench() ? "{0:HH:mm}" : "{0:h:mm tt}";
        }

        private void CloseDialogs()
        {
            // Each dialog is cancelled and its reference dropped, so a repeated call does not
            // cancel the same dialog twice.
            if (_appointmentDialog != null)
            {
                _appointmentDialog.Cancel();
                _appointmentDialog = null;
            }
            if (_recurrenceDialog != null)
            {
                _recurrenceDialog.Cancel();
                _recurrenceDialog = null;
            }
            if (_confirmDialog != null)
            {
                _confirmDialog.Cancel();
                _confirmDialog = null;
            }
            if (_recurrenceChoiceDialog != null)
            {
                _recurrenceChoiceDialog.Cancel();
                _recurrenceChoiceDialog = null;
            }
        }
        #endregion
        #region Private Fields

        /// <summary>
        /// References to the most recently shown dialog of each kind; set in
        /// OnScheduleViewShowDialog and cleared only when cancelled or confirmed through this
        /// class.
        /// </summary>
        private AppointmentDialogViewModel _appointmentDialog;
        private RecurrenceDialogViewModel _recurrenceDialog;
        private ConfirmDialogViewModel _confirmDialog;
        private RecurrenceChoiceDialogViewModel _recurrenceChoiceDialog;

        #endregion
    }
}
