/*
 * Manages an editable dosing grid in which each row (HoaViewModel) holds one nullable value per
 * time-of-day column, and each column is described by an entry in HoaColumnHeaders. A header's
 * Index is its position in HoaColumnHeaders and also in every row's Columns list. Its DisplayIndex
 * is its position on screen, counted after the FixedColumns leading grid columns. The view follows
 * changes through AddColumnEvent, DeleteColumnsEvent and HeaderChangedEvent, and header edits run
 * from the grid commands through BeginEdit and EndEdit, which parse the typed time and re-sort the
 * display order by time. HoaCalendarType decides how rows are labelled; in the Advanced type each
 * row's date follows from StartDate plus the earlier rows' CycleLength values. Loading from a
 * HoaCalendarDataContract clears the columns, builds the row skeleton with InitHoas and then fills
 * columns and values with SetData.
 */
using Infrastructure.Common.Exception;
namespace Pharmacy.Presentation.Module.Prescription.HoaGridControl
{
    using System.Windows.Controls;
    using Microsoft.Practices.Prism.Commands;
    using Pharmacy.Presentation.Module.Prescription.Common;
    using Pharmacy.Presentation.Module.Prescription.Control;
    using System.Windows.Input;
    using Microsoft.Practices.Prism.Regions;
    using Pharmacy.Presentation.ViewModelService.Navigation;
    using NavigationResult = Pharmacy.Presentation.ViewModelService.Navigation.NavigationResult;
    using Pharmacy.Presentation.ViewportManager;
    using Pharmacy.DataContract.Enum;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Globalization;
    using System.Windows.Controls.Primitives;
    using Pharmacy.Presentation.Module.Prescription.PrismEvents;
    using Infrastructure.DataContract.Enum;
    using Infrastructure.WPF.ViewModelService.DirtyFlag;
    using System.Windows;
    using System.Windows.Threading;
    using Pharmacy.DataContract.Prescription;
    using Pharmacy.Presentation.ViewModelService.Event;
    using Pharmacy.Presentation.Helpers;
    using Pharmacy.DataContract.Common;
    using Pharmacy.Presentation.Container;
    using Pharmacy.Presentation.Context;
    using Pharmacy.Presentation.Container.Interface;
    using Pharmacy.Presentation.Module.Prescription.ViewModels;

    public class HoaGridManager : ContainerViewModel, IDirtyFlagAware, IHoaGridManager
    {
        #region Private Fields

        /// <summary>
        /// Backing field for Hoas; it is created on first read, so callers never see null.
        /// </summary>
        private ObservableConcurrentCollection<HoaViewModel> _hoas;

        /// <summary>
        /// Number of leading grid columns that are not time columns; time columns get display
        /// indexes from this value upward, so the first time column sits at display index 4.
        /// </summary>
        private const int FixedColumnsCount = 4;

        /// <summary>
        /// False while a header is being edited, so the grid cannot reorder columns in the middle
        /// of an edit.
        /// </summary>
        private bool _canReorder;

        /// <summary>
        /// Position in HoaColumnHeaders of the header last passed to BeginEdit; EndEdit checks its
        /// range because the header list may have shrunk since then.
        /// </summary>
        private int _currentEditHeaderIndex;

        /// <summary>
        /// Cells currently selected in the grid; each assignment through the property recomputes
        /// SelectedColumns.
        /// </summary>
        private IList<DataGridCellInfo> _gridSelectedCells;

        private DateTime _startDate;

        private HoaCalendarType _hoaCalendarType;

        /// <summary>
        /// Kept in UTC; the EndDate property converts values on the way in and on the way out.
        /// </summary>
        private DateTime? _endDate;

        #endregion Private Fields

        #region Events

        /// <summary>
        /// Each event starts with an empty handler, so it can be raised without a null check.
        /// </summary>
        public event ChangeEndDateDelegate ChangedEndDateHandler = a => { };

        public event ChangedCalendarTypeStartDateDelegate ChangedCalendarTypeStartDateHandler = () => { };

        public event ValidationItemChangedDelegate ValidationItemChangedHandler = a => { };

        #endregion Events

        #region Properties

        public List<HoaColumnHeader> HoaColumnHeaders { get; set; }

        /// <summary>
        /// Gets the collection of <see cref="HoaViewModel"/>
        /// </summary>
        public ObservableConcurrentCollection<HoaViewModel> Hoas
        {
            get
            {
                // Created lazily, so a null test on Hoas elsewhere is never true.
                return _hoas ?? (_hoas = new ObservableConcurrentCollection<HoaViewModel>());
            }
        }

        public bool CanReorder
        {
            get
            {
                return _canReorder;
            }

            set
            {
                if (_canReorder == value)
                {
                    return;
                }

                _canReorder = value;
                RaisePropertyChanged(() => CanReorder);
            }
        }

        /// <summary>
        /// Gets or sets the add column event.
        /// </summary>
        /// <value>The add column event.</value>
        public AddColumnEventHandler AddColumnEvent { get; set; }

        public DeleteColumnsEventHandler DeleteColumnsEvent { get; set; }

        public HeaderChangedEventHandler HeaderChangedEvent { get; set; }

        /// <summary>
        /// Gets or sets the reorder columns command.
        /// </summary>
        /// <value>
        /// The reorder columns command.
        /// </value>
        public DelegateCommand<DataGridColumnEventArgs> ColumnReorderedCommand { get; set; }

        public DelegateCommand<MouseButtonEventArgs> MouseDoubleClickCommand { get; set; }

        public DelegateCommand<Pharmacy.Presentation.Module.Prescription.PrismEvents.TextBoxPreviewKeyUpEvent> TextBoxPreviewKeyUpCommand { get; set; }

        public DelegateCommand<RoutedEventArgs> TextBoxLostFocusCommand { get; set; }

        public int[] SelectedColumns { get; set; }

        public string NewHeaderContent { get; set; }

        /// <summary>
        /// Trims or extends Hoas to exactly cycleLength rows on the UI thread. With 5 rows and a
        /// cycle of 3, the rows at positions 3 and 4 are removed; with 2 rows and a cycle of 4,
        /// rows labelled "Day 3" and "Day 4" are added.
        /// </summary>
        public void AdjustRowsFromCycleLength(uint cycleLength)
        {
            this.Dispatcher.LaunchInUiThread(
                () =>
                {
                    // The surplus rows are collected first and removed afterwards, because
                    // removing them while looping by index would shift positions and skip rows.
                    var removedHoas = new List<HoaViewModel>();
                    if (Hoas.Count > cycleLength)
                    {
                        for (int i = (int)cycleLength; i < Hoas.Count; i++)
                        {
                            removedHoas.Add(Hoas[i]);
                        }

                        foreach (var rHoa in removedHoas)
                        {
                            Hoas.Remove(rHoa);
                        }
                    }
                    else if (Hoas.Count < cycleLength)
                    {
                        var extraCount = cycleLength - Hoas.Count;
                        for (int i = 0; i < extraCount; i++)
                        {
                            // Hoas.Count is read before each Add, so every new row is numbered one
                            // past the current count. The column count matches the headers, which
                            // keeps the row's Columns list parallel to HoaColumnHeaders.
                            Hoas.Add(new HoaViewModel(HoaColumnHeaders.Count)
                            {
                                CycleDescription = Resources.Global.Day + " " + (Hoas.Count + 1).ToString()
                            });
                        }
                    }
                });
        }

        /// <summary>
        /// Pushes the current IsValid result to subscribers each time it is called, whether or not
        /// the result changed.
        /// </summary>
        public void ValidationItemChanged()
        {
            ValidationItemChangedHandler(IsValid());
        }

        /// <summary>
        /// Valid when at least one cell anywhere holds a positive value. The Advanced type also
        /// needs at least one row with a positive CycleLength, because those lengths are what place
        /// the rows on dates.
        /// </summary>
        public bool IsValid()
        {
            if (Hoas != null)
            {
                if (Hoas.Any(h => h.Columns != null && h.Columns.Any(c => c.HasValue && c.Value > 0)))
                {
                    if (HoaCalendarType == HoaCalendarType.Advanced)
                    {
                        return Hoas.Any(h => h.CycleLength > 0);
                    }
                    return true;
                }
            }
            return false;
        }

        public IList<DataGridCellInfo> GridSelectedCells
        {
            get { return _gridSelectedCells; }
            // Setting the list also recomputes SelectedColumns before change notification, so
            // SelectedColumns is current when listeners react.
            set
            {
                _gridSelectedCells = value;
                UpdateSelectedColumns();
                RaisePropertyChanged(() => GridSelectedCells);
            }
        }

        public bool IsAdvancedHoaCalendarType
        {
            get
            {
                return HoaCalendarType == HoaCalendarType.Advanced;
            }
        }

        public bool IsCyclicHoaCalendarType
        {
            get
            {
                return HoaCalendarType == HoaCalendarType.Cyclic;
            }
        }

        /// <summary>
        /// The plain description column is shown for every type other than Advanced and Cyclic,
        /// which label their rows through Date and CycleDescription instead.
        /// </summary>
        public bool IsDescriptionColumnVisible
        {
            get
            {
                return HoaCalendarType != HoaCalendarType.Advanced && HoaCalendarType != HoaCalendarType.Cyclic;
            }
        }

        public DateTime StartDate
        {
            get
            {
                return _startDate;
            }
            // Raises ChangedCalendarTypeStartDateHandler on every assignment, even when the value
            // is unchanged, and raises no PropertyChanged of its own; callers that need the view
            // updated raise it themselves, as LoadFromHoaCalendarDataContract does.
            set
            {
                _startDate = value;
                ChangedCalendarTypeStartDateHandler();
            }
        }

        public string StartDateText
        {
            get
            {
                // The "d" format gives the short date pattern of the current culture.
                return StartDate.Date.ToString("d");
            }
        }

        public DateTime? EndDate
        {
            // Returns the stored UTC value converted to local time; the getter is private, so
            // outside code can only assign the end date.
            private get
            {
                if (!_endDate.HasValue)
                {
                    return null;
                }
                return _endDate.Value.ToLocalTime();
            }
            set
            {
                if (!value.HasValue)
                {
                    _endDate = null;
                }
                else
                {
                    // A UTC value is stored as is; Local and Unspecified values go through
                    // ToUniversalTime, which treats Unspecified as local time.
                    if (value.Value.Kind == DateTimeKind.Utc)
                    {
                        _endDate = value;
                    }
                    else
                    {
                        _endDate = value.Value.ToUniversalTime();
                    }
                }
            }
        }

        public string EndDateText
        {
            get
            {
                // No end date yields an empty string rather than a formatted date.
                if (!EndDate.HasValue)
                {
                    return string.Empty;
                }
                return EndDate.Value.Date.ToString("d");
            }
        }

        /// <summary>
        /// Assigned without change notification; the load path raises PropertyChanged for it
        /// explicitly.
        /// </summary>
        public uint CycleLength { get; set; }

        public HoaCalendarEvenOddDay? HoaCalendarEvenOddDay { get; set; }

        public string CompliancePackInstructions { get; set; }

        public bool AllowEdit { get; set; }

        #endregion Properties

        /// <summary>
        /// Exposes FixedColumnsCount so the view and the methods below share the same offset
        /// between header positions and grid display positions.
        /// </summary>
        public int FixedColumns
        {
            get
            {
                return FixedColumnsCount;
            }
        }

        public HoaCalendarType HoaCalendarType
        {
            get
            {
                return _hoaCalendarType;
            }
            set
            {
                // Assigning the same type again is a no-op, so the dependent notifications and the
                // changed handler fire only on a real change.
                if (_hoaCalendarType == value)
                {
                    return;
                }
                _hoaCalendarType = value;
                RaisePropertyChanged(() => IsAdvancedHoaCalendarType);
                RaisePropertyChanged(() => IsDescriptionColumnVisible);
                RaisePropertyChanged(() => IsCyclicHoaCalendarType);
                RaisePropertyChanged(() => HoaCalendarTypeText);
                ChangedCalendarTypeStartDateHandler();
            }
        }

        public string HoaCalendarTypeText
        {
            get
            {
                // Maps the calendar type to its localized display text; a type with no case here
                // yields an empty string.
                switch (_hoaCalendarType)
                {
                    case HoaCalendarType.Daily:
                        return Resources.Global.Daily;
                    case HoaCalendarType.Weekly:
                        return Resources.Global.Weekly;
                    case HoaCalendarType.Monthly:
                        return Resources.Global.Monthly;
                    case HoaCalendarType.Advanced:
                        return Resources.Global.Advanced;
                    case HoaCalendarType.Cyclic:
                        return Resources.Global.Cyclic;
                    case HoaCalendarType.EvenOddDay:
                        return Resources.Global.EvenOddDay;
                    default:
                        return string.Empty;
                }
            }
        }

        #region Constructors

        /// <summary>
        /// Setting GridSelectedCells here already runs UpdateSelectedColumns, so SelectedColumns
        /// starts as an empty array rather than null.
        /// </summary>
        public HoaGridManager()
            : base(typeof(HoaGridManager).Name)
        {
            AllowEdit = true;
            HoaColumnHeaders = new List<HoaColumnHeader>();
            GridSelectedCells = new List<DataGridCellInfo>();
            HoaCalendarType = HoaCalendarType.Daily;
            // Each command's can-execute check returns AllowEdit, so setting AllowEdit to false
            // blocks reordering, header editing and the text box handlers together.
            ColumnReorderedCommand = new DelegateCommand<DataGridColumnEventArgs>(OnColumnReordered, OnColumnReorderedCanExecute);
            MouseDoubleClickCommand = new DelegateCommand<MouseButtonEventArgs>(OnMouseDoubleClick, OnMouseDoubleClickCanExecute);
            TextBoxPreviewKeyUpCommand = new DelegateCommand<TextBoxPreviewKeyUpEvent>(OnTextBoxPreviewKeyUp, OnTextBoxPreviewKeyUpCanExecute);
            TextBoxLostFocusCommand = new DelegateCommand<RoutedEventArgs>(OnTextBoxLostFocus, OnTextBoxLostFocusCanExecute);
            CanReorder = true;
        }

        private bool OnTextBoxLostFocusCanExecute(RoutedEventArgs e)
        {
            return AllowEdit;
        }

        /// <summary>
        /// Leaving the header text box commits the edit through EndEdit and marks the routed event
        /// handled.
        /// </summary>
        private void OnTextBoxLostFocus(RoutedEventArgs e)
        {
            EndEdit();
            e.Handled = true;
        }

        private bool OnTextBoxPreviewKeyUpCanExecute(TextBoxPreviewKeyUpEvent e)
        {
            return AllowEdit;
        }

        private void OnTextBoxPreviewKeyUp(TextBoxPreviewKeyUpEvent e)
        {
            // Enter and Escape both move focus to the next element, and the text box then loses
            // focus. The typed text is not discarded here; Escape behaves exactly like Enter.
            if (e.KeyEventArgs.Key == Key.Enter || e.KeyEventArgs.Key == Key.Escape)
            {
                e.TextBox.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                e.KeyEventArgs.Handled = true;
            }
        }

        private bool OnMouseDoubleClickCanExecute(MouseButtonEventArgs e)
        {
            return AllowEdit;
        }

        /// <summary>
        /// A double click on a column header starts editing it, unless another header is already in
        /// edit mode. The header's index is read from the column's SortMemberPath, so e.Source must
        /// be a DataGridColumnHeader whose column is a template column.
        /// </summary>
        private void OnMouseDoubleClick(MouseButtonEventArgs e)
        {
            if (HoaColumnHeaders.Any(h => h.IsEditing))
            {
                return;
            }

            int index = GetIndexFromColumnBinding((((DataGridColumnHeader)e.Source).Column));
            BeginEdit(index);
        }

        private bool OnColumnReorderedCanExecute(DataGridColumnEventArgs e)
        {
            return AllowEdit;
        }

        private void OnColumnReordered(DataGridColumnEventArgs e)
        {
            // Only time columns are template columns; reordering a fixed column changes no header
            // data.
            if (!(e.Column is DataGridTemplateColumn))
            {
                return;
            }

            // e.Column.DisplayIndex is the grid's new position for the column; MoveColumn shifts
            // its neighbours to match and gives the column a time between them.
            int index = GetIndexFromColumnBinding(e.Column);
            MoveColumn(index, e.Column.DisplayIndex);
            HandleDirtyFlag(string.Empty);
        }

        [Obsolete("Navigation is deprecated in this context, please use Prism Regions")]
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // Both navigation overrides throw, so this view model can only be reached through
            // Prism regions.
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        [Obsolete("Navigation is deprecated in this context, please use Prism Regions")]
        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }
        #endregion Constructors

        #region Private Methods

        /// <summary>
        /// Turns reordering off, remembers which header is being edited and notifies the view with
        /// that single header so it can show the editor.
        /// </summary>
        private void BeginEdit(int index)
        {
            CanReorder = false;
            _currentEditHeaderIndex = index;
            HoaColumnHeaders[index].IsEditing = true;
            RaiseHeaderChanged(HoaColumnHeaders[index]);
        }

        private void EndEdit()
        {
            // Reordering is turned back on before the checks, so it is restored even when no
            // header was in edit mode.
            CanReorder = true;
            if (_currentEditHeaderIndex < 0 || _currentEditHeaderIndex >= HoaColumnHeaders.Count || !HoaColumnHeaders[_currentEditHeaderIndex].IsEditing)
            {
                return;
            }

            // Accepts, in order, "hh:mm tt" such as "08:30 PM", "h:mm tt" such as "8:30 PM" (both
            // becoming 20:30), and then any TimeSpan text such as "14:15". Empty or unparsable
            // text leaves the header's previous time in place.
            if (!string.IsNullOrEmpty(NewHeaderContent))
            {
                TimeSpan timeSpan;
                DateTime dateTime;
                if (DateTime.TryParseExact(NewHeaderContent, @"hh:mm tt", CultureInfo.InvariantCulture, DateTimeStyles.None, out dateTime))
                {
                    HoaColumnHeaders[_currentEditHeaderIndex].Value = dateTime.TimeOfDay;
                }
                else if (DateTime.TryParseExact(NewHeaderContent, @"h:mm tt", CultureInfo.InvariantCulture, DateTimeStyles.None, out dateTime))
                {
                    HoaColumnHeaders[_currentEditHeaderIndex].Value = dateTime.TimeOfDay;
                }
                else if (TimeSpan.TryParse(NewHeaderContent, out timeSpan))
                {
                    HoaColumnHeaders[_currentEditHeaderIndex].Value = timeSpan;
                }
            }

            HoaColumnHeaders[_currentEditHeaderIndex].IsEditing = false;
            // After any edit the display order is rebuilt from the times, so a changed time can
            // move the column on screen.
            SortHeaderColumns();
        }

        /// <summary>
        /// Renumbers display positions in ascending time order, starting after the fixed columns.
        /// Times 12:00, 08:00 and 18:00 (in list order) get display indexes 5, 4 and 6; the list
        /// order and each header's Index stay unchanged.
        /// </summary>
        private void SortHeaderColumns()
        {
            int index = FixedColumns;
            foreach (HoaColumnHeader header in HoaColumnHeaders.OrderBy(h => h.Value))
            {
                header.DisplayIndex = index;
                index++;
            }
            // Passing null tells the view that headers changed in general rather than naming a
            // single header.
            RaiseHeaderChanged(null);
        }

        /// <summary>
        /// Reads the number between the first '[' and the last character of a binding path; for
        /// "Columns[3]" the '[' is at position 7, so Substring(8, 1) yields 3. A path whose
        /// bracketed part is not an integer makes int.Parse throw.
        /// </summary>
        public static int GetIndexFromBindingPath(string path)
        {
            int indexOfOpen = path.IndexOf('[');
            return int.Parse(path.Substring(indexOfOpen + 1, path.Length - indexOfOpen - 2));
        }

        /// <summary>
        /// The cast throws for any column that is not a DataGridTemplateColumn, so callers first
        /// filter out the fixed columns.
        /// </summary>
        private int GetIndexFromColumnBinding(DataGridColumn column)
        {
            return GetIndexFromBindingPath(((DataGridTemplateColumn)column).SortMemberPath);
        }

        #endregion Private Methods

        /// <summary>
        /// Removes every row whose CycleLength is zero or negative, except the last row, which is
        /// kept in any case. Rows are collected first and removed afterwards, because removing them
        /// inside the foreach would invalidate the enumeration.
        /// </summary>
        public void RemoveEmptyCycleLengths()
        {
            List<HoaViewModel> removedHoas = new List<HoaViewModel>();
            int index = 0;
            foreach (HoaViewModel h in Hoas)
            {
                if (h.CycleLength <= 0 && index < Hoas.Count - 1)
                {
                    removedHoas.Add(h);
                }

                index++;
            }

            foreach (HoaViewModel hoa in removedHoas)
            {
                Hoas.Remove(hoa);
            }
        }

        /// <summary>
        /// Re-dates the rows of an Advanced calendar: the first row gets StartDate, and each later
        /// row gets the previous row's date plus that row's CycleLength. With a start of 1 March
        /// and lengths 3 and 2, rows fall on 1, 4 and 6 March. When endDateModified is true and an
        /// end date is set, the rows are also cut to fit that end date.
        /// </summary>
        public void AdjustDatesFromCycleLengths(bool endDateModified)
        {
            List<HoaViewModel> removedRows = new List<HoaViewModel>();
            HoaViewModel lastHoa = null;
            int index = 0;
            bool aboveEndDate = false;
            HoaViewModel extendedEndDateHoa = null;
            foreach (HoaViewModel hoa in Hoas)
            {
                // Once the closing row has been placed, every later row is only collected for
                // removal.
                if (aboveEndDate)
                {
                    removedRows.Add(hoa);
                    continue;
                }

                if (endDateModified && EndDate != null)
                {
                    // The closing row is the last row or the first row whose stored date, read
                    // before it is recomputed, falls after the end date. It gets length 0 and the
                    // day after the end date, and the row before it is given the length that
                    // reaches the end date. For example, a row on 6 March with an end of 7 March
                    // gets length 7 − 6 + 1 = 2, and the closing row is dated 8 March.
                    if (index == Hoas.Count - 1 || IsLastDate(hoa.Date))
                    {
                        aboveEndDate = true;
                        hoa.CycleLength = 0;
                        hoa.Date = EndDate.Value.AddDays(1).ToString("d");
                        if (lastHoa != null)
                        {
                            DateTime lastDate = DateTime.Parse(lastHoa.Date);
                            lastHoa.CycleLength = (int)(EndDate.Value.Date - lastDate).TotalDays + 1;
                        }
                        else if (HoaCalendarType == HoaCalendarType.Advanced)
                        {
                            // The closing row was the first row, so no earlier row can span the
                            // period. A replacement row covering StartDate through EndDate
                            // inclusive is prepared: 1 to 10 March gives length 10.
                            extendedEndDateHoa = new HoaViewModel(hoa.Columns.Count)
                                                     {
                                                         CycleLength =
                                                             (int)
                                                             (EndDate.Value.Date - StartDate.Date).TotalDays + 1,
                                                         Date = StartDate.ToString("d")
                                                     };
                        }
                        // The closing row keeps the date set above and skips the normal dating
                        // below; index is not advanced on this path.
                        continue;
                    }
                }

                if (index == 0)
                {
                    hoa.Date = StartDate.ToString("d");
                    lastHoa = hoa;
                }
                else
                {
                    hoa.Date = GetNextRowDateTime(lastHoa);
                    lastHoa = hoa;
                }

                index++;
            }

            foreach (HoaViewModel removedRow in removedRows)
            {
                Hoas.Remove(removedRow);
            }

            // The spanning row is inserted only when the removals left exactly one row, so that
            // row becomes the closing row after it.
            if (Hoas.Count == 1 && extendedEndDateHoa != null)
            {
                Hoas.Insert(0, extendedEndDateHoa);
            }

            // When the end date itself was not edited, the end date is derived from the rows
            // instead.
            if (!endDateModified)
            {
                AdjustEndDate();
            }
        }

        /// <summary>
        /// For Advanced calendars, the end date is the day before the last row's date: a last row
        /// on 8 March gives 7 March. Nothing is assigned here; the result, or null when it would
        /// fall before StartDate, goes to ChangedEndDateHandler, and only when it differs from the
        /// current end date.
        /// </summary>
        public void AdjustEndDate()
        {
            DateTime lastHoaDate;
            if (HoaCalendarType == HoaCalendarType.Advanced &&
                Hoas != null && Hoas.Count > 0 &&
                !string.IsNullOrEmpty(Hoas.Last().Date) &&
                DateTime.TryParse(Hoas.Last().Date, out lastHoaDate))
            {
                if (!EndDate.HasValue || EndDate.Value != lastHoaDate.AddDays(-1))
                {
                    lastHoaDate = lastHoaDate.AddDays(-1);
                    if (lastHoaDate.Date < StartDate.Date)
                    {
                        ChangedEndDateHandler(null);
                        return;
                    }

                    ChangedEndDateHandler(lastHoaDate);
                }
            }
        }

        /// <summary>
        /// True when the date string falls on a day strictly after the end date's day. An empty
        /// string or a missing end date yields false, so such rows never close the range.
        /// </summary>
        private bool IsLastDate(string dateString)
        {
            if (string.IsNullOrEmpty(dateString) || !EndDate.HasValue)
            {
                return false;
            }

            return DateTime.Parse(dateString).Date > EndDate.Value.Date;
        }

        #region Public Methods

        /// <summary>
        /// Adds the row's CycleLength in days to its date. Parsing uses the current culture, the
        /// same culture in which the "d" format wrote the date.
        /// </summary>
        private string GetNextRowDateTime(HoaViewModel hoa)
        {
            DateTime hoaDateTime = DateTime.Parse(hoa.Date);
            return hoaDateTime.AddDays(hoa.CycleLength).ToString("d");
        }

        /// <summary>
        /// Turns the selected cells into distinct header indexes; cells in the fixed columns are
        /// skipped. The dictionary counts each grid column once, so three selected cells in the
        /// column bound to Columns[2] contribute the single index 2.
        /// </summary>
        private void UpdateSelectedColumns()
        {
            var columns = new Dictionary<DataGridColumn, int>();

            foreach (DataGridCellInfo gridSelectedCell in GridSelectedCells)
            {
                if (gridSelectedCell.Column.DisplayIndex < FixedColumns)
                {
                    continue;
                }

                if (!columns.ContainsKey(gridSelectedCell.Column))
                {
                    columns.Add(gridSelectedCell.Column, GetIndexFromColumnBinding(gridSelectedCell.Column));
                }
            }
            SelectedColumns = columns.Values.ToArray();
        }

        /// <summary>
        /// Appends a header at the end of the list, with Index equal to the old count and its
        /// display position right after the current last one. Each row gets a null cell, so every
        /// row's Columns list stays parallel to HoaColumnHeaders. The view is then told about the
        /// new column, and editing of its header starts when edit is true.
        /// </summary>
        public void AddColumn(TimeSpan header, bool edit = false)
        {
            this.Dispatcher.LaunchInUiThread(
                () =>
                {
                    var headerColumn = new HoaColumnHeader
                    {
                        Index = HoaColumnHeaders.Count,
                        DisplayIndex = HoaColumnHeaders.Count + FixedColumns,
                        Value = header
                    };

                    HoaColumnHeaders.Add(headerColumn);

                    //Add column to every row
                    foreach (HoaViewModel hoa in Hoas)
                    {
                        hoa.Columns.Add(null);
                    }

                    if (AddColumnEvent != null)
                    {
                        AddColumnEvent(headerColumn);
                    }

                    if (edit)
                    {
                        BeginEdit(headerColumn.Index);
                    }
                });
        }

        /// <summary>
        /// Deletes the headers whose indexes are in SelectedColumns or, when nothing is selected,
        /// the one header shown rightmost. The matching cell is removed from every row. With no
        /// headers there is nothing to delete and no event is raised.
        /// </summary>
        public void DeleteColumns()
        {
            this.Dispatcher.LaunchInUiThread(
                () =>
                {
                    if (HoaColumnHeaders.Count == 0)
                    {
                        return;
                    }

                    var sortedIndexes = SelectedColumns != null && SelectedColumns.Length > 0
                                         ? SelectedColumns
                                         : new[] { HoaColumnHeaders.OrderByDescending(h => h.DisplayIndex).First().Index };
                    // Indexes are removed from highest to lowest, so each removal leaves the
                    // remaining, lower indexes valid. Deleting 1 and 3 removes 3 first, then 1.
                    foreach (int selectedColumn in sortedIndexes.OrderByDescending(i => i))
                    {
                        if (selectedColumn < 0)
                        {
                            continue;
                        }

                        if (HoaColumnHeaders != null && HoaColumnHeaders.Count > selectedColumn)
                        {
                            HoaColumnHeaders.RemoveAt(selectedColumn);
                        }
                        foreach (HoaViewModel hoa in Hoas)
                        {
                            if (hoa.Columns != null && hoa.Columns.Count > selectedColumn)
                            {
                                hoa.Columns.RemoveAt(selectedColumn);
                            }
                        }
                    }

                    // The remaining headers are renumbered to their new list positions, matching
                    // the shifted cells in every row.
                    for (int i = 0; i < HoaColumnHeaders.Count; i++)
                    {
                        HoaColumnHeaders[i].Index = i;
                    }

                    UpdateDisplayIndex();
                    RaiseDeleteColumnsEvent(sortedIndexes);
                });
        }

        /// <summary>
        /// Adds FixedColumns to each entry of the given array in place before raising the event, so
        /// the caller's array holds the shifted values afterwards; header index 2 is reported as 6.
        /// When no handler is set, the array is left unchanged.
        /// </summary>
        private void RaiseDeleteColumnsEvent(int[] indexes)
        {
            if (DeleteColumnsEvent != null)
            {
                for (int i = 0; i < indexes.Length; i++)
                {
                    indexes[i] += FixedColumns;
                }
                DeleteColumnsEvent(indexes);
            }
        }

        /// <summary>
        /// Closes the gaps left by deleted columns while keeping relative order: display indexes 4,
        /// 6 and 7 become 4, 5 and 6.
        /// </summary>
        private void UpdateDisplayIndex()
        {
            int index = FixedColumns;
            foreach (HoaColumnHeader headerColumn in HoaColumnHeaders.OrderBy(h => h.DisplayIndex))
            {
                headerColumn.DisplayIndex = index;
                index++;
            }
        }

        /// <summary>
        /// The meaning of rowDescription depends on the calendar type: in Advanced it is the row's
        /// date, and a date already present is not added again; in Cyclic it becomes the cycle
        /// label; in every other type it is the plain description.
        /// </summary>
        public void AddRow(string rowDescription)
        {
            switch (HoaCalendarType)
            {
                case HoaCalendarType.Advanced:
                    if (!Hoas.Any(h => h.Date == rowDescription))
                    {
                        Hoas.Add(new HoaViewModel(HoaColumnHeaders.Count)
                                     {
                                         Date = rowDescription
                                     });
                    }
                    break;
                case HoaCalendarType.Cyclic:
                    Hoas.Add(new HoaViewModel(HoaColumnHeaders.Count)
                                 {
                                     CycleDescription = rowDescription
                                 });
                    break;
                default:
                    Hoas.Add(new HoaViewModel(HoaColumnHeaders.Count)
                                 {
                                     Description = rowDescription
                                 });
                    break;
            }

            // Only has an effect for the Advanced type, where a new last row can change the
            // derived end date.
            AdjustEndDate();
        }

        public void ClearRows()
        {
            Hoas.Clear();
        }

        /// <summary>
        /// The full list of old positions is built before the headers are cleared, so the view is
        /// told to remove every time column, each shifted by FixedColumns.
        /// </summary>
        public void ClearColumns()
        {
            this.Dispatcher.LaunchInUiThread(
                () =>
                {
                    var columns = new int[HoaColumnHeaders.Count];
                    for (int i = 0; i < columns.Length; i++)
                    {
                        columns[i] = i;
                    }

                    HoaColumnHeaders.Clear();
                    foreach (HoaViewModel hoa in Hoas)
                    {
                        hoa.Columns.Clear();
                    }

                    RaiseDeleteColumnsEvent(columns);
                });
        }

        /// <summary>
        /// Moves a header to a new display position and shifts the headers in between by one.
        /// Moving from display 7 to 5 turns 5 and 6 into 6 and 7; moving from 5 to 7 turns 6 and 7
        /// into 5 and 6.
        /// </summary>
        public void MoveColumn(int sourceIndex, int newDisplayIndex)
        {
            int oldDisplayIndex = HoaColumnHeaders[sourceIndex].DisplayIndex;
            if (newDisplayIndex == oldDisplayIndex)
            {
                return;
            }

            // The neighbours on either side of the new position are looked up so the moved column
            // can get a time between theirs, which keeps the time order of the display.
            int sourceTime = newDisplayIndex - 1;
            int destinationTime = newDisplayIndex + 1;
            int sourceHeaderTimeIndex = -1;
            int destinationHeaderTimeIndex = -1;
            for (int i = 0; i < HoaColumnHeaders.Count; i++)
            {
                if (i == sourceIndex)
                {
                    HoaColumnHeaders[i].DisplayIndex = newDisplayIndex;
                }
                else if (HoaColumnHeaders[i].DisplayIndex >= newDisplayIndex &&
                         HoaColumnHeaders[i].DisplayIndex < oldDisplayIndex)
                {
                    HoaColumnHeaders[i].DisplayIndex ++;
                }
                else if (HoaColumnHeaders[i].DisplayIndex <= newDisplayIndex &&
                         HoaColumnHeaders[i].DisplayIndex > oldDisplayIndex)
                {
                    HoaColumnHeaders[i].DisplayIndex --;
                }

                // Each header is checked after its own display index has been updated in this
                // pass, so the neighbours found are the ones after the move.
                if (HoaColumnHeaders[i].DisplayIndex == sourceTime)
                {
                    sourceHeaderTimeIndex = i;
                }
                else if (HoaColumnHeaders[i].DisplayIndex == destinationTime)
                {
                    destinationHeaderTimeIndex = i;
                }
            }

            // A missing left neighbour, at the first time column, counts as 00:00, and a missing
            // right neighbour counts as 24:00.
            var sourceDispTime = sourceHeaderTimeIndex != -1 ? HoaColumnHeaders[sourceHeaderTimeIndex].Value : default(TimeSpan);
            var destDispTime = destinationHeaderTimeIndex != -1 ? HoaColumnHeaders[destinationHeaderTimeIndex].Value : new TimeSpan(24, 0, 0);
            // The moved header gets the midpoint of its neighbours' times: between 08:00 and 12:00
            // it becomes 10:00, and at the far right after 20:00 it becomes 22:00. Editing then
            // starts so the user can correct the time.
            HoaColumnHeaders[sourceIndex].Value = new TimeSpan((destDispTime - sourceDispTime).Ticks / 2).Add(sourceDispTime);
            BeginEdit(sourceIndex);

            RaiseHeaderChanged(null);
        }

        /// <summary>
        /// Public entry point for committing the current header edit from outside the grid
        /// commands.
        /// </summary>
        public void AcceptEdit()
        {
            EndEdit();
        }

        private void RaiseHeaderChanged(HoaColumnHeader header)
        {
            // HeaderChangedEvent is a plain delegate property rather than an event, so it can be
            // unset and has to be checked for null before use.
            if (HeaderChangedEvent != null)
            {
                HeaderChangedEvent(header);
            }
        }

        /// <summary>
        /// Sends each header to the view, one at a time, on the UI thread.
        /// </summary>
        public void RefreshHeaders()
        {
            this.Dispatcher.LaunchInUiThread(
                () =>
                {
                    foreach (HoaColumnHeader headerColumn in HoaColumnHeaders)
                    {
                        RaiseHeaderChanged(headerColumn);
                    }
                });
        }

        #endregion

        public DirtyFlagsDataContract GetDirtyFlags()
        {
            // Fills a new contract through GatherDirtyFlags; SetDirtyFlags passes a contract back
            // through RestoreDirtyFlags.
            DirtyFlagsDataContract dirtyFlags = new DirtyFlagsDataContract();
            GatherDirtyFlags(dirtyFlags);
            return dirtyFlags;
        }

        public void SetDirtyFlags(DirtyFlagsDataContract flags)
        {
            RestoreDirtyFlags(flags);
        }

        /// <summary>
        /// Loads a stored calendar for display only: SetData runs in summary mode, and AllowEdit is
        /// turned off, so every grid command stops executing. The CycleLength passed in is the
        /// current property value; for Cyclic calendars SetData then sets it from the row count.
        /// </summary>
        public void LoadFromHoaCalendarDataContract(HoaCalendarDataContract hoaCalendarDataContract)
        {
            ClearColumns();
            StartDate = hoaCalendarDataContract.StartDate;
            EndDate = hoaCalendarDataContract.EndDate;
            HoaCalendarEvenOddDay = hoaCalendarDataContract.EvenOddDay;
            CompliancePackInstructions = hoaCalendarDataContract.CompliancePackInstructions;
            InitHoas(hoaCalendarDataContract, hoaCalendarDataContract.Type, hoaCalendarDataContract.StartDate);
            SetData(hoaCalendarDataContract, hoaCalendarDataContract.Type, CycleLength, true, null);
            AllowEdit = false;
            // These setters raise no notification of their own, so the view is told explicitly
            // once the data is in.
            RaisePropertyChanged(() => StartDate);
            RaisePropertyChanged(() => EndDate);
            RaisePropertyChanged(() => CycleLength);
            RaisePropertyChanged(() => CompliancePackInstructions);
            RaisePropertyChanged(() => HoaCalendarEvenOddDay);
        }

        /// <summary>
        /// Acts only when the context is a PrescriptionViewModel; a missing start date falls back
        /// to today.
        /// </summary>
        public void InitHoas(IContextViewModel viewModel)
        {
            this.Dispatcher.LaunchInUiThread(
                () =>
                {
                    var prescriptionViewModel = viewModel as PrescriptionViewModel;
                    if (prescriptionViewModel != null)
                    {
                        InitHoas(prescriptionViewModel.DetailDosageHoaCalendar,
                            prescriptionViewModel.DetailDosageHoaSelectedCalendarType,
                            prescriptionViewModel.DetailDosageHoaStartDate ?? DateTime.Today);
                    }
                });
        }

        /// <summary>
        /// Clears the rows and builds the starting rows for the chosen type. The manager's type
        /// comes from the contract, but the rows come from hoaSelectedCalendarType, so the two
        /// should agree.
        /// </summary>
        private void InitHoas(HoaCalendarDataContract hoaCalendarDataContract, HoaCalendarType hoaSelectedCalendarType, DateTime hoaStartDate)
        {
            ClearRows();

            HoaCalendarType = hoaCalendarDataContract.Type;
            RaisePropertyChanged(() => HoaCalendarTypeText);
            HoaCalendarEvenOddDay = null;
            switch (hoaSelectedCalendarType)
            {
                case HoaCalendarType.Daily:
                    AddRow(Resources.Global.Daily);
                    break;
                case HoaCalendarType.Weekly:
                    AddRow(Resources.Global.Sunday);
                    AddRow(Resources.Global.Monday);
                    AddRow(Resources.Global.Thuesday);
                    AddRow(Resources.Global.Wednesday);
                    AddRow(Resources.Global.Thursday);
                    AddRow(Resources.Global.Friday);
                    AddRow(Resources.Global.Saturday);
                    break;
                case HoaCalendarType.Monthly:
                    AddRow(Resources.Global.Monthly);
                    break;
                case HoaCalendarType.Advanced:
                    // Advanced calendars start from one row dated at the start date; the later
                    // rows and dates come from SetData and AdjustDatesFromCycleLengths.
                    StartDate = hoaStartDate;
                    AddRow(hoaStartDate.ToString("d"));
                    break;
                case HoaCalendarType.Cyclic:
                    // Cyclic calendars start as a one-day cycle labelled "Day 1".
                    CycleLength = 1;
                    AdjustRowsFromCycleLength(1);
                    break;
                case HoaCalendarType.EvenOddDay:
                    // The contract's choice wins; without one, the parity of the current
                    // StartDate's day decides, so a start on the 14th selects even days and the
                    // 15th odd days.
                    HoaCalendarEvenOddDay = hoaCalendarDataContract.EvenOddDay ?? (StartDate.Day % 2 == 0 ? Infrastructure.DataContract.Enum.HoaCalendarEvenOddDay.EvenDay : Infrastructure.DataContract.Enum.HoaCalendarEvenOddDay.OddDay);
                    if (HoaCalendarEvenOddDay == Infrastructure.DataContract.Enum.HoaCalendarEvenOddDay.EvenDay)
                    {
                        AddRow(Resources.Global.EvenDay);
                    }
                    else
                    {
                        AddRow(Resources.Global.OddDay);
                    }
                    break;
            }
        }

        /// <summary>
        /// Acts only for a PrescriptionViewModel, passes its calendar, type and cycle length, and
        /// runs in editable (non-summary) mode.
        /// </summary>
        public void SetData(IContextViewModel viewModel)
        {
            this.Dispatcher.LaunchInUiThread(
                () =>
                {
                    var prescriptionViewModel = viewModel as PrescriptionViewModel;
                    if (prescriptionViewModel != null)
                    {
                        SetData(prescriptionViewModel.DetailDosageHoaCalendar,
                            prescriptionViewModel.DetailDosageHoaSelectedCalendarType,
                            prescriptionViewModel.DetailDosageHoaCycleLength,
                            false, prescriptionViewModel);
                    }
                });
        }

        /// <summary>
        /// Adds one column per contract column in ascending hour order and maps each hour to its
        /// position. If an hour appears twice, both columns are added but values go to the first.
        /// The positions match header indexes only when the header list was empty beforehand, which
        /// is why loading clears the columns first.
        /// </summary>
        private void SetData(HoaCalendarDataContract hoaCalendarDataContract,
                             HoaCalendarType hoaSelectedCalendarType,
                             uint hoaCycleLength,
                             bool displaySummaryOnly,
                             IContextViewModel viewModel)
        {
            CycleLength = hoaCycleLength;
            HoaCalendarEvenOddDay = hoaCalendarDataContract.EvenOddDay;
            var columnsHoaIndexes = new Dictionary<TimeSpan, int>();
            int index = 0;
            foreach (HoaCalendarColumn column in
                hoaCalendarDataContract.Columns.OrderBy(c => c.Hour))
            {
                AddColumn(column.Hour);
                if (!columnsHoaIndexes.ContainsKey(column.Hour))
                {
                    columnsHoaIndexes.Add(column.Hour, index);
                }
                index++;
            }

            //Getting values
            index = 0;
            // Rows are read in RowIndex order and matched to grid rows by their position in that
            // order, not by the RowIndex value itself.
            foreach (HoaCalendarRow row in hoaCalendarDataContract.Rows.OrderBy(r => r.RowIndex))
            {
                var rowIndex = row.RowIndex;
                if (hoaSelectedCalendarType == HoaCalendarType.Advanced ||
                    hoaSelectedCalendarType == HoaCalendarType.Cyclic)
                {
                    // For Advanced and Cyclic calendars a missing grid row is created, and an
                    // existing one takes the stored length or the "Day n" label. For the other
                    // types only rows already built by InitHoas receive values.
                    if (index > Hoas.Count - 1)
                    {
                        if (hoaSelectedCalendarType == HoaCalendarType.Advanced)
                        {
                            Hoas.Add(new HoaViewModel(HoaColumnHeaders.Count)
                                         {
                                             CycleLength = row.CycleLength
                                         });
                        }
                        else if (hoaSelectedCalendarType == HoaCalendarType.Cyclic)
                        {
                            Hoas.Add(new HoaViewModel(HoaColumnHeaders.Count)
                                         {
                                             CycleDescription = Resources.Global.Day + " " + (index + 1).ToString()
                                         });
                        }
                    }
                    else
                    {
                        if (hoaSelectedCalendarType == HoaCalendarType.Advanced)
                        {
                            Hoas[index].CycleLength = row.CycleLength;
                        }
                        else if (hoaSelectedCalendarType == HoaCalendarType.Cyclic)
                        {
                            Hoas[index].CycleDescription = Resources.Global.Day + " " + (index + 1).ToString();
                        }
                    }
                }

                // Each stored value is placed in the grid row at the current position, in the
                // column mapped from its hour; values for rows beyond the grid are dropped.
                foreach (HoaCalendarValue value in
                    hoaCalendarDataContract.Values.Where(v => v.Row.RowIndex == rowIndex))
                {
                    if (Hoas.Count - 1 >= index)
                    {
                        Hoas[index].Columns[columnsHoaIndexes[value.Column.Hour]] = value.Value;
                    }
                }
                index++;
            }

            if (hoaSelectedCalendarType == HoaCalendarType.Advanced ||
                hoaSelectedCalendarType == HoaCalendarType.Cyclic)
            {
                // A trailing empty row is added whenever the last row has a positive cycle length.
                if (Hoas.Last().CycleLength > 0)
                {
                    Hoas.Add(new HoaViewModel(HoaColumnHeaders.Count));
                }

                if (hoaSelectedCalendarType == HoaCalendarType.Advanced)
                {
                    if (viewModel != null)
                    {
                        // For Advanced calendars the dates are recomputed from the loaded cycle
                        // lengths and the end date is derived from them. With a context view
                        // model, this runs inside a PropertyContext for that model with
                        // ContextViewModelEvent.SetModel.
                        using (new PropertyContext(viewModel, ContextViewModelEvent.SetModel))
                        {
                            AdjustDatesFromCycleLengths(false);
                        }
                    }
                    else
                    {
                        AdjustDatesFromCycleLengths(false);
                    }
                }
                else
                {
                    if (CycleLength != hoaCalendarDataContract.Rows.Count)
                    {
                        // For Cyclic calendars the cycle length follows the stored row count, with
                        // at least 1 when the contract holds no rows.
                        CycleLength = (uint)(hoaCalendarDataContract.Rows.Count > 0 ? hoaCalendarDataContract.Rows.Count : 1);
                    }
                }

                // In summary mode a long calendar is cut to its first 30 rows (positions 0 to 29),
                // and a row labelled "..." is added to show that rows were left out.
                if (displaySummaryOnly && Hoas.Count > 30)
                {
                    Hoas.RemoveRange(Hoas.Where(h => Hoas.IndexOf(h) > 29).ToArray());
                    Hoas.Add(new HoaViewModel(HoaColumnHeaders.Count)
                    {
                        CycleDescription = "..."
                    });
                }
            }
        }
    }
}
