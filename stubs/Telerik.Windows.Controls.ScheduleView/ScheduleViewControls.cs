// Stand-in for Telerik UI for WPF (RadScheduleView and its dialogs, in Telerik.Windows.Controls): plain WPF
// controls and view models, written from the callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Telerik.Windows.Controls.ScheduleView;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]
[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls.ScheduleView")]

namespace Telerik.Windows.Controls
{
    #region Markers and categories

    /// <summary>
    /// How busy an appointment's time is (a name and a brush).
    /// </summary>
    public interface ITimeMarker
    {
        string TimeMarkerName { get; }

        Brush TimeMarkerBrush { get; }
    }

    /// <summary>
    /// The category of an appointment (a name and a brush).
    /// </summary>
    public interface ICategory
    {
        string CategoryName { get; }

        string DisplayName { get; }

        Brush CategoryBrush { get; }
    }


    public class TimeMarker : ITimeMarker
    {
        public static readonly TimeMarker Free = new TimeMarker("Free", Brushes.White);
        public static readonly TimeMarker Tentative = new TimeMarker("Tentative", Brushes.LightBlue);
        public static readonly TimeMarker Busy = new TimeMarker("Busy", Brushes.Blue);
        public static readonly TimeMarker OutOfOffice = new TimeMarker("OutOfOffice", Brushes.Purple);

        public TimeMarker(string timeMarkerName, Brush timeMarkerBrush)
        {
            TimeMarkerName = timeMarkerName;
            TimeMarkerBrush = timeMarkerBrush;
        }

        public string TimeMarkerName { get; private set; }

        public Brush TimeMarkerBrush { get; private set; }
    }

    public class Category : ICategory
    {
        public Category()
        {
        }

        public Category(string categoryName, Brush categoryBrush)
        {
            CategoryName = categoryName;
            DisplayName = categoryName;
            CategoryBrush = categoryBrush;
        }

        public string CategoryName { get; set; }

        public string DisplayName { get; set; }

        public Brush CategoryBrush { get; set; }
    }

    #endregion

    #region View definitions

    /// <summary>
    /// A view of the schedule (day, week): its occurrence filter.
    /// </summary>
    public abstract class ViewDefinitionBase : DependencyObject
    {
        public Predicate<IOccurrence> OccurrenceFilter { get; set; }

        public int VisibleDays { get; set; } = 1;

        /// <summary>
        /// The format of the hours on the time ruler.
        /// </summary>
        public string TimerulerMajorTickStringFormat { get; set; }

        public string Title { get; set; }
    }

    public class DayViewDefinition : ViewDefinitionBase
    {
    }

    public class WeekViewDefinition : ViewDefinitionBase
    {
        public WeekViewDefinition()
        {
            VisibleDays = 7;
        }
    }

    #endregion

    #region Event arguments

    public class AppointmentCreatingEventArgs : CancelRoutedEventArgs
    {
        public AppointmentCreatingEventArgs(IAppointment appointment)
        {
            Appointment = appointment;
        }

        public IAppointment Appointment { get; private set; }
    }

    public class AppointmentCreatedEventArgs : RoutedEventArgs
    {
        public AppointmentCreatedEventArgs(IAppointment createdAppointment)
        {
            CreatedAppointment = createdAppointment;
        }

        public IAppointment CreatedAppointment { get; private set; }
    }

    public class AppointmentEditingEventArgs : CancelRoutedEventArgs
    {
        public AppointmentEditingEventArgs(IAppointment appointment, IOccurrence occurrence)
        {
            Appointment = appointment;
            Occurrence = occurrence;
        }

        public IAppointment Appointment { get; private set; }

        public IOccurrence Occurrence { get; private set; }
    }

    public class AppointmentEditedEventArgs : RoutedEventArgs
    {
        public AppointmentEditedEventArgs(IAppointment appointment)
        {
            Appointment = appointment;
        }

        public IAppointment Appointment { get; private set; }
    }

    public class AppointmentDeletingEventArgs : CancelRoutedEventArgs
    {
        public AppointmentDeletingEventArgs(IAppointment appointment, IOccurrence occurrence)
        {
            Appointment = appointment;
            Occurrence = occurrence;
        }

        public IAppointment Appointment { get; private set; }

        public IOccurrence Occurrence { get; private set; }
    }

    public class AppointmentDeletedEventArgs : RoutedEventArgs
    {
        public AppointmentDeletedEventArgs(IAppointment appointment)
        {
            Appointment = appointment;
        }

        public IAppointment Appointment { get; private set; }
    }

    public class CancelRoutedEventArgs : RoutedEventArgs
    {
        public bool Cancel { get; set; }
    }

    /// <summary>
    /// A dialog of the schedule view is about to close, with its result.
    /// </summary>
    public class CloseDialogEventArgs : CancelRoutedEventArgs
    {
        public CloseDialogEventArgs(object dialogViewModel, bool? dialogResult)
        {
            DialogViewModel = dialogViewModel;
            DialogResult = dialogResult;
        }

        public object DialogViewModel { get; private set; }

        public bool? DialogResult { get; private set; }
    }

    /// <summary>
    /// A dialog of the schedule view is about to show: handlers may cancel it or give its result.
    /// </summary>
    public class ShowDialogEventArgs : CancelRoutedEventArgs
    {
        public ShowDialogEventArgs(object dialogViewModel)
        {
            DialogViewModel = dialogViewModel;
        }

        public object DialogViewModel { get; private set; }

        public bool? DefaultDialogResult { get; set; }

        public bool? DialogResult { get; set; }
    }

    public class WindowClosedEventArgs : EventArgs
    {
        public bool? DialogResult { get; set; }

        public string PromptResult { get; set; }
    }

    #endregion

    #region Dialog view models and windows

    public enum AppointmentViewMode
    {
        New,
        Edit
    }

    public enum RecurrenceRangeType
    {
        NoEndDate,
        OccurrenceCount,
        RecursUntil
    }

    /// <summary>
    /// Base of the schedule view's dialog view models: a dialog result given by Confirm or Cancel.
    /// </summary>
    public abstract class SchedulerDialogViewModel : ViewModelBase
    {
        public bool? DialogResult { get; protected set; }

        /// <summary>Raised when the dialog is confirmed.</summary>
        public event EventHandler Confirmed;

        /// <summary>
        /// Set by the schedule view that shows the dialog: closes it with the result, false when it stays open.
        /// </summary>
        internal Func<bool, bool> Closing { get; set; }

        public virtual void Confirm()
        {
            if (Closing != null && !Closing(true))
                return;
            DialogResult = true;
            Confirmed?.Invoke(this, EventArgs.Empty);
        }

        public virtual void Cancel()
        {
            if (Closing != null && !Closing(false))
                return;
            DialogResult = false;
        }
    }

    /// <summary>
    /// The appointment dialog: an appointment edited in Add or Edit mode.
    /// </summary>
    public class AppointmentDialogViewModel : SchedulerDialogViewModel
    {
        public AppointmentDialogViewModel(IOccurrence occurrence, AppointmentViewMode viewMode)
        {
            Occurrence = occurrence;
            ViewMode = viewMode;
            if (occurrence != null)
            {
                _actualStart = occurrence.Start;
                _actualEnd = occurrence.End;
            }
        }

        public IOccurrence Occurrence { get; private set; }

        public AppointmentViewMode ViewMode { get; private set; }

        private DateTime _actualStart;
        private DateTime _actualEnd;

        /// <summary>The start shown and edited in the dialog; the occurrence's start at first.</summary>
        public DateTime ActualStart
        {
            get { return _actualStart; }
            set
            {
                _actualStart = value;
                OnPropertyChanged(nameof(ActualStart));
            }
        }

        /// <summary>The end shown and edited in the dialog; the occurrence's end at first.</summary>
        public DateTime ActualEnd
        {
            get { return _actualEnd; }
            set
            {
                _actualEnd = value;
                OnPropertyChanged(nameof(ActualEnd));
            }
        }

        /// <summary>
        /// True when the edited appointment has no recurrence.
        /// </summary>
        public bool IsNotRecurrent
        {
            get { return Occurrence?.Appointment?.RecurrenceRule == null; }
        }

        public event EventHandler RecurrenceRuleEdited;

        /// <summary>
        /// Gives the appointment its new recurrence rule (null for none) and tells the listeners.
        /// </summary>
        public void EditRecurrenceRule(IRecurrenceRule recurrenceRule)
        {
            if (Occurrence?.Appointment == null)
                return;
            Occurrence.Appointment.RecurrenceRule = recurrenceRule;
            OnPropertyChanged(nameof(IsNotRecurrent));
            RecurrenceRuleEdited?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Asks whether the occurrence or the whole series is edited or deleted.
    /// </summary>
    public class RecurrenceChoiceDialogViewModel : SchedulerDialogViewModel
    {
        public RecurrenceChoiceDialogViewModel(Occurrence occurrence)
        {
            Occurrence = occurrence;
        }

        public Occurrence Occurrence { get; private set; }

        public bool IsSeriesModeSelected { get; set; }
    }

    /// <summary>
    /// Asks to confirm an action of the schedule view.
    /// </summary>
    public class ConfirmDialogViewModel : SchedulerDialogViewModel
    {
        public ConfirmDialogViewModel(string message)
        {
            Message = message;
        }

        public string Message { get; private set; }
    }

    /// <summary>
    /// Edits the recurrence of an appointment: the pattern and its end (none, a count or a date).
    /// SaveRecurrence writes them to the appointment's rule, DeleteRecurrence removes the rule.
    /// </summary>
    public class RecurrenceDialogViewModel : SchedulerDialogViewModel
    {
        private RecurrenceRangeType _recurrenceRangeType;
        private DateTime? _recursUntil;
        private int _occurrences = 10;

        public RecurrenceDialogViewModel(IAppointment appointment, AppointmentViewMode viewMode, IScheduleViewDialogHost host, CultureInfo culture, IEnumerable<object> resources)
        {
            Appointment = appointment ?? throw new ArgumentNullException(nameof(appointment));
            ViewMode = viewMode;
            Host = host;
            Culture = culture ?? CultureInfo.CurrentUICulture;

            var pattern = appointment.RecurrenceRule?.Pattern;
            Pattern = pattern?.Copy() ?? new RecurrencePattern { Frequency = ScheduleView.RecurrenceFrequency.Weekly };
            if (pattern?.MaxOccurrences != null)
            {
                _recurrenceRangeType = RecurrenceRangeType.OccurrenceCount;
                _occurrences = pattern.MaxOccurrences.Value;
            }
            else if (pattern?.RecursUntil != null)
            {
                _recurrenceRangeType = RecurrenceRangeType.RecursUntil;
                _recursUntil = pattern.RecursUntil;
            }
        }

        public IAppointment Appointment { get; private set; }

        public AppointmentViewMode ViewMode { get; private set; }

        public IScheduleViewDialogHost Host { get; private set; }

        public CultureInfo Culture { get; private set; }

        public RecurrencePattern Pattern { get; private set; }

        public RecurrenceFrequency RecurrenceFrequency
        {
            get { return Pattern.Frequency; }
            set
            {
                Pattern.Frequency = value;
                OnPropertyChanged(nameof(RecurrenceFrequency));
            }
        }

        public RecurrenceRangeType RecurrenceRangeType
        {
            get { return _recurrenceRangeType; }
            set
            {
                _recurrenceRangeType = value;
                OnPropertyChanged(nameof(RecurrenceRangeType));
            }
        }

        public DateTime? RecursUntil
        {
            get { return _recursUntil; }
            set
            {
                _recursUntil = value;
                OnPropertyChanged(nameof(RecursUntil));
            }
        }

        public int Occurrences
        {
            get { return _occurrences; }
            set
            {
                _occurrences = value;
                OnPropertyChanged(nameof(Occurrences));
            }
        }

        /// <summary>
        /// Writes the pattern with its end to the appointment's rule; false when the end is not valid.
        /// </summary>
        public bool SaveRecurrence()
        {
            var pattern = Pattern.Copy();
            pattern.MaxOccurrences = null;
            pattern.RecursUntil = null;
            switch (RecurrenceRangeType)
            {
                case RecurrenceRangeType.OccurrenceCount:
                    if (Occurrences < 1)
                        return false;
                    pattern.MaxOccurrences = Occurrences;
                    break;
                case RecurrenceRangeType.RecursUntil:
                    if (!RecursUntil.HasValue || RecursUntil.Value < Appointment.Start)
                        return false;
                    pattern.RecursUntil = RecursUntil;
                    break;
            }

            var rule = Appointment.RecurrenceRule ?? new RecurrenceRule();
            rule.Pattern = pattern;
            Appointment.RecurrenceRule = rule;
            Confirm();
            return true;
        }

        /// <summary>
        /// Removes the appointment's recurrence.
        /// </summary>
        public bool DeleteRecurrence()
        {
            if (Appointment.RecurrenceRule == null)
                return false;
            Appointment.RecurrenceRule = null;
            Confirm();
            return true;
        }
    }

    /// <summary>
    /// The content of a schedule view dialog.
    /// </summary>
    public class SchedulerDialog : ContentControl
    {
    }

    /// <summary>
    /// The window that hosts the schedule view's dialogs.
    /// </summary>
    public class SchedulerWindow : Window, IScheduleViewDialogHost
    {
        public ScheduleViewBase ScheduleView { get; set; }

        public new event EventHandler<WindowClosedEventArgs> Closed;

        public void Show(bool isModal)
        {
            if (isModal)
                ShowDialog();
            else
                Show();
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            Closed?.Invoke(this, new WindowClosedEventArgs { DialogResult = DialogResult });
        }
    }

    #endregion

    #region Schedule view

    /// <summary>
    /// The commands of the schedule view.
    /// </summary>
    public static class RadScheduleViewCommands
    {
        public static RoutedUICommand CreateAppointmentWithDialog { get; } = new RoutedUICommand("CreateAppointmentWithDialog", "CreateAppointmentWithDialog", typeof(RadScheduleViewCommands));

        public static RoutedUICommand EditAppointment { get; } = new RoutedUICommand("EditAppointment", "EditAppointment", typeof(RadScheduleViewCommands));

    }

    /// <summary>
    /// A schedule (a plain control): its appointments, view definitions, visible range and the events of its dialogs.
    /// </summary>
    public abstract class ScheduleViewBase : Control
    {
        public static readonly DependencyProperty AppointmentsSourceProperty = DependencyProperty.Register(
            "AppointmentsSource", typeof(IEnumerable), typeof(ScheduleViewBase), new PropertyMetadata(null, OnAppointmentsSourceChanged));

        public static readonly DependencyProperty SelectedAppointmentProperty = DependencyProperty.Register(
            "SelectedAppointment", typeof(IAppointment), typeof(ScheduleViewBase), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectedAppointmentChanged));

        public static readonly DependencyProperty SelectedSlotProperty = DependencyProperty.Register(
            "SelectedSlot", typeof(Slot), typeof(ScheduleViewBase), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static readonly DependencyProperty ActiveViewDefinitionIndexProperty = DependencyProperty.Register(
            "ActiveViewDefinitionIndex", typeof(int), typeof(ScheduleViewBase), new FrameworkPropertyMetadata(0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnVisibleRangeInputChanged));

        public static readonly DependencyProperty CurrentDateProperty = DependencyProperty.Register(
            "CurrentDate", typeof(DateTime), typeof(ScheduleViewBase), new FrameworkPropertyMetadata(DateTime.Today, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnVisibleRangeInputChanged));

        public static readonly DependencyProperty EditAppointmentDialogStyleProperty = DependencyProperty.Register(
            "EditAppointmentDialogStyle", typeof(Style), typeof(ScheduleViewBase), null);

        public static readonly DependencyProperty FirstVisibleTimeProperty = DependencyProperty.Register(
            "FirstVisibleTime", typeof(TimeSpan), typeof(ScheduleViewBase), new PropertyMetadata(TimeSpan.Zero));

        private readonly ListBox _occurrencesList;
        private bool _isSyncingSelection;

        /// <summary>
        /// Shows the occurrences as a list (start, end, subject) and answers the create and edit commands.
        /// </summary>
        protected ScheduleViewBase()
        {
            ViewDefinitions = new ObservableCollection<ViewDefinitionBase>();
            _occurrencesList = new ListBox { SelectionMode = SelectionMode.Extended, ItemTemplate = CreateOccurrenceTemplate() };
            _occurrencesList.SelectionChanged += OnOccurrencesListSelectionChanged;
            _occurrencesList.MouseDoubleClick += (s, e) => RadScheduleViewCommands.EditAppointment.Execute(_occurrencesList.SelectedItem, this);
            AddVisualChild(_occurrencesList);
            CommandBindings.Add(new CommandBinding(RadScheduleViewCommands.CreateAppointmentWithDialog, (s, e) => CreateAppointmentWithDialog(e.Parameter as Slot)));
            CommandBindings.Add(new CommandBinding(RadScheduleViewCommands.EditAppointment, (s, e) => EditAppointmentWithDialog(e.Parameter)));
        }

        public event EventHandler<AppointmentCreatingEventArgs> AppointmentCreating;

        public event EventHandler<AppointmentCreatedEventArgs> AppointmentCreated;

        public event EventHandler<AppointmentEditingEventArgs> AppointmentEditing;

        public event EventHandler<AppointmentEditedEventArgs> AppointmentEdited;

        public event EventHandler<AppointmentDeletingEventArgs> AppointmentDeleting;

        public event EventHandler<AppointmentDeletedEventArgs> AppointmentDeleted;

        public event EventHandler<ShowDialogEventArgs> ShowDialog;

        public event EventHandler<CancelRoutedEventArgs> DialogClosing;

        public event EventHandler VisibleRangeChanged;

        /// <summary>Raised when the selected occurrences change (the list's added and removed occurrences).</summary>
        public event SelectionChangedEventHandler AppointmentSelectionChanged;

        /// <summary>The appointments: their occurrences in the visible range that the active view's filter keeps are shown.</summary>
        public IEnumerable AppointmentsSource
        {
            get { return (IEnumerable)GetValue(AppointmentsSourceProperty); }
            set { SetValue(AppointmentsSourceProperty, value); }
        }

        public IAppointment SelectedAppointment
        {
            get { return (IAppointment)GetValue(SelectedAppointmentProperty); }
            set { SetValue(SelectedAppointmentProperty, value); }
        }

        public Slot SelectedSlot
        {
            get { return (Slot)GetValue(SelectedSlotProperty); }
            set { SetValue(SelectedSlotProperty, value); }
        }

        public int ActiveViewDefinitionIndex
        {
            get { return (int)GetValue(ActiveViewDefinitionIndexProperty); }
            set { SetValue(ActiveViewDefinitionIndexProperty, value); }
        }

        public DateTime CurrentDate
        {
            get { return (DateTime)GetValue(CurrentDateProperty); }
            set { SetValue(CurrentDateProperty, value); }
        }

        public Style EditAppointmentDialogStyle
        {
            get { return (Style)GetValue(EditAppointmentDialogStyleProperty); }
            set { SetValue(EditAppointmentDialogStyleProperty, value); }
        }

        public TimeSpan FirstVisibleTime
        {
            get { return (TimeSpan)GetValue(FirstVisibleTimeProperty); }
            set { SetValue(FirstVisibleTimeProperty, value); }
        }

        public ObservableCollection<ViewDefinitionBase> ViewDefinitions { get; private set; }

        public ViewDefinitionBase ActiveViewDefinition
        {
            get { return ActiveViewDefinitionIndex >= 0 && ActiveViewDefinitionIndex < ViewDefinitions.Count ? ViewDefinitions[ActiveViewDefinitionIndex] : null; }
        }

        /// <summary>
        /// The days shown: from the current date (the start of its week in a week view) over the view's days.
        /// </summary>
        public IDateSpan VisibleRange
        {
            get
            {
                var days = ActiveViewDefinition?.VisibleDays ?? 1;
                var start = CurrentDate.Date;
                if (ActiveViewDefinition is WeekViewDefinition)
                {
                    var firstDay = CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
                    start = start.AddDays(-(((int)start.DayOfWeek - (int)firstDay + 7) % 7));
                }
                return new DateSpan(start, start.AddDays(days));
            }
        }

        /// <summary>
        /// Scrolls the time ruler to the time of day (a plain control shows no ruler: it keeps the first visible time).
        /// </summary>
        public void ScrollTimeRuler(TimeSpan timeOfDay, bool scrollToTop)
        {
            FirstVisibleTime = TimeSpan.FromTicks(timeOfDay.Ticks % TimeSpan.TicksPerDay);
        }

        /// <summary>
        /// Writes the control as it is drawn to the stream, through the encoder.
        /// </summary>
        public void ExportToImage(Stream stream, BitmapEncoder encoder)
        {
            var width = Math.Max(1, (int)Math.Ceiling(ActualWidth));
            var height = Math.Max(1, (int)Math.Ceiling(ActualHeight));
            var bitmap = new RenderTargetBitmap(width, height, 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(this);
            encoder.Frames.Add(BitmapFrame.Create(bitmap));
            encoder.Save(stream);
            stream.Position = 0;
        }

        protected virtual void OnAppointmentCreating(AppointmentCreatingEventArgs e) => AppointmentCreating?.Invoke(this, e);

        protected virtual void OnAppointmentCreated(AppointmentCreatedEventArgs e) => AppointmentCreated?.Invoke(this, e);

        protected virtual void OnAppointmentEditing(AppointmentEditingEventArgs e) => AppointmentEditing?.Invoke(this, e);

        protected virtual void OnAppointmentEdited(AppointmentEditedEventArgs e) => AppointmentEdited?.Invoke(this, e);

        protected virtual void OnAppointmentDeleting(AppointmentDeletingEventArgs e) => AppointmentDeleting?.Invoke(this, e);

        protected virtual void OnAppointmentDeleted(AppointmentDeletedEventArgs e) => AppointmentDeleted?.Invoke(this, e);

        protected virtual void OnShowDialog(ShowDialogEventArgs e) => ShowDialog?.Invoke(this, e);

        protected virtual void OnDialogClosing(CancelRoutedEventArgs e) => DialogClosing?.Invoke(this, e);

        protected override int VisualChildrenCount => 1;

        protected override Visual GetVisualChild(int index) => _occurrencesList;

        private static void OnVisibleRangeInputChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var scheduleView = (ScheduleViewBase)d;
            scheduleView.RefreshOccurrences();
            scheduleView.VisibleRangeChanged?.Invoke(scheduleView, EventArgs.Empty);
        }

        private static void OnAppointmentsSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var scheduleView = (ScheduleViewBase)d;
            if (e.OldValue is INotifyCollectionChanged oldSource)
                oldSource.CollectionChanged -= scheduleView.OnAppointmentsSourceCollectionChanged;
            if (e.NewValue is INotifyCollectionChanged newSource)
                newSource.CollectionChanged += scheduleView.OnAppointmentsSourceCollectionChanged;
            scheduleView.RefreshOccurrences();
        }

        private void OnAppointmentsSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => RefreshOccurrences();

        /// <summary>
        /// Lists the occurrences of the source's appointments in the visible range that the active view's filter keeps.
        /// </summary>
        private void RefreshOccurrences()
        {
            var range = VisibleRange;
            var filter = ActiveViewDefinition?.OccurrenceFilter;
            _occurrencesList.ItemsSource = (AppointmentsSource ?? Enumerable.Empty<object>()).OfType<IAppointment>()
                .SelectMany(a => Occurrence.GetOccurrences(a, range))
                .Where(o => filter == null || filter(o))
                .OrderBy(o => o.Start)
                .ToList();
        }

        private static DataTemplate CreateOccurrenceTemplate()
        {
            var row = new FrameworkElementFactory(typeof(StackPanel));
            row.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
            foreach (var path in new[] { "Start", "End", "Appointment.Subject" })
            {
                var text = new FrameworkElementFactory(typeof(TextBlock));
                text.SetBinding(TextBlock.TextProperty, new Binding(path) { Mode = BindingMode.OneTime });
                text.SetValue(FrameworkElement.MarginProperty, new Thickness(0, 0, 8, 0));
                row.AppendChild(text);
            }
            return new DataTemplate { VisualTree = row };
        }

        private void OnOccurrencesListSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            e.Handled = true;
            _isSyncingSelection = true;
            SelectedAppointment = (_occurrencesList.SelectedItem as IOccurrence)?.Appointment;
            _isSyncingSelection = false;
            AppointmentSelectionChanged?.Invoke(this, e);
        }

        private static void OnSelectedAppointmentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var scheduleView = (ScheduleViewBase)d;
            if (scheduleView._isSyncingSelection)
                return;
            scheduleView._occurrencesList.SelectedItem = scheduleView._occurrencesList.Items.OfType<IOccurrence>()
                .FirstOrDefault(o => e.NewValue != null && (o.Appointment == e.NewValue || o.Master == e.NewValue));
        }

        /// <summary>
        /// Creates an appointment of the source's item type over the slot (the selected slot, else the hour from
        /// the first visible time of the current date) and edits it in the appointment dialog.
        /// </summary>
        private void CreateAppointmentWithDialog(Slot slot)
        {
            var start = CurrentDate.Date + FirstVisibleTime;
            slot = slot ?? SelectedSlot ?? new Slot(start, start.AddHours(1));
            var itemType = AppointmentsSource?.GetType().GetInterfaces()
                .Where(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>))
                .Select(i => i.GetGenericArguments()[0])
                .FirstOrDefault(t => typeof(IAppointment).IsAssignableFrom(t) && !t.IsAbstract && !t.IsInterface);
            var appointment = (IAppointment)Activator.CreateInstance(itemType ?? typeof(Appointment));
            appointment.Start = slot.Start;
            appointment.End = slot.End;
            appointment.IsAllDayEvent = slot.IsAllDay;

            var creating = new AppointmentCreatingEventArgs(appointment);
            OnAppointmentCreating(creating);
            if (creating.Cancel)
                return;
            ShowAppointmentDialog(new AppointmentDialogViewModel(new Occurrence(appointment, appointment.Start, appointment.End), AppointmentViewMode.New));
        }

        /// <summary>
        /// Edits the appointment (or the occurrence's, else the selected one) in the appointment dialog.
        /// </summary>
        private void EditAppointmentWithDialog(object parameter)
        {
            var occurrence = parameter as IOccurrence;
            var appointment = parameter as IAppointment ?? occurrence?.Appointment ?? SelectedAppointment;
            if (appointment == null)
                return;
            occurrence = occurrence ?? new Occurrence(appointment, appointment.Start, appointment.End);

            var editing = new AppointmentEditingEventArgs(appointment, occurrence);
            OnAppointmentEditing(editing);
            if (editing.Cancel)
                return;
            ShowAppointmentDialog(new AppointmentDialogViewModel(occurrence, AppointmentViewMode.Edit));
        }

        /// <summary>
        /// Shows the dialog (unless a ShowDialog handler cancels it) in a modal window, its content styled by
        /// EditAppointmentDialogStyle; Confirm and Cancel close it through CloseAppointmentDialog.
        /// </summary>
        private void ShowAppointmentDialog(AppointmentDialogViewModel dialogViewModel)
        {
            var showDialog = new ShowDialogEventArgs(dialogViewModel);
            OnShowDialog(showDialog);
            if (showDialog.Cancel)
                return;

            var dialog = new SchedulerDialog { Style = EditAppointmentDialogStyle };
            dialog.CommandBindings.Add(new CommandBinding(WindowCommands.Confirm, (s, e) => dialogViewModel.Confirm()));
            dialog.CommandBindings.Add(new CommandBinding(WindowCommands.Cancel, (s, e) => dialogViewModel.Cancel()));
            var window = new SchedulerWindow { ScheduleView = this, DataContext = dialogViewModel, Content = dialog, SizeToContent = SizeToContent.WidthAndHeight, Owner = Window.GetWindow(this) };
            var isWindowClosing = false;
            dialogViewModel.Closing = result =>
            {
                if (!CloseAppointmentDialog(dialogViewModel, result))
                    return false;
                dialogViewModel.Closing = null;
                if (!isWindowClosing)
                    window.Close();
                return true;
            };
            // Closing the window otherwise is a cancel.
            window.Closing += (s, e) =>
            {
                if (dialogViewModel.Closing == null)
                    return;
                isWindowClosing = true;
                dialogViewModel.Cancel();
                isWindowClosing = false;
                e.Cancel = dialogViewModel.Closing != null;
            };
            window.ShowDialog();
        }

        /// <summary>
        /// Raises DialogClosing (a cancel keeps the dialog open); when confirmed, moves the appointment as the dialog
        /// moved its occurrence, adds a new one to the source and raises AppointmentCreated, or raises AppointmentEdited.
        /// </summary>
        private bool CloseAppointmentDialog(AppointmentDialogViewModel dialogViewModel, bool dialogResult)
        {
            var closing = new CloseDialogEventArgs(dialogViewModel, dialogResult);
            OnDialogClosing(closing);
            if (closing.Cancel)
                return false;
            if (!dialogResult)
                return true;

            var occurrence = dialogViewModel.Occurrence;
            var appointment = occurrence.Appointment;
            appointment.Start += dialogViewModel.ActualStart - occurrence.Start;
            appointment.End += dialogViewModel.ActualEnd - occurrence.End;
            if (dialogViewModel.ViewMode == AppointmentViewMode.New)
            {
                (AppointmentsSource as IList)?.Add(appointment);
                OnAppointmentCreated(new AppointmentCreatedEventArgs(appointment));
            }
            else
                OnAppointmentEdited(new AppointmentEditedEventArgs(appointment));
            RefreshOccurrences();
            return true;
        }
    }

    public class RadScheduleView : ScheduleViewBase
    {
    }

    #endregion
}
