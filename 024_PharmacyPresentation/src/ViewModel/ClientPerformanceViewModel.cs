/*
 * Reads tab-separated client performance logs from per-date subfolders of the folder supplied by
 * PerformanceLogWriter and exposes them as two chart series: one point for each logged call, and
 * hourly averages. RefreshCommand validates the date range and minimum duration, then
 * LoadClientPerformanceLog lists the dated folders, picks which dates to read and hands them to
 * LoadPerformanceLog. LoadPerformanceLog parses the files, replaces Binding and SecondaryBinding,
 * builds new views over them and rebuilds the two server-call pickers. Choosing a call in either
 * picker filters Binding in place and keeps the other picker's selection in step.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using Infrastructure.Common.Extension;
using Infrastructure.Common.Log;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel.Interface;
using ClientPerformanceViewModelResource = Pharmacy.Presentation.ViewModel.Resources.ClientPerformanceViewModel;

namespace Pharmacy.Presentation.ViewModel
{
    public class ClientPerformanceViewModel : ContainerViewModel
    {
        /// <summary>
        /// Signature of AfterRefresh, which is raised only after a refresh that passed validation.
        /// </summary>
        public delegate void AfterRefreshDelegate();

        /// <summary>
        /// Passed to PerformanceLogWriter and also used as the required file-name prefix when log
        /// files are read.
        /// </summary>
        private const string _application = "Shell";
        /// <summary>
        /// Root folder whose subfolders are named after the dates they hold logs for.
        /// </summary>
        private string _performanceFolder;
        /// <summary>
        /// Dates parsed from the subfolder names, rebuilt from disk on every load.
        /// </summary>
        private List<DateTime> _performanceLogRange = new List<DateTime>();
        private DateTime? _startDate = DateTime.Now;
        private DateTime? _endDate = DateTime.Now;
        /// <summary>
        /// Items that the current server-call filter removed from Binding, kept so the next filter
        /// change can put them back.
        /// </summary>
        private List<IClientPerformanceItemViewModel> _filteredItems = new List<IClientPerformanceItemViewModel>();
        /// <summary>
        /// Raw minimum-duration text; lines with a shorter duration are skipped when logs are
        /// parsed.
        /// </summary>
        private string _minDuration = "0";
        private ListCollectionView _itemCollection;
        private ListCollectionView _secondaryItemCollection;
        private string _serverCall;
        private string _topServerCall;
        private string _validationMessage;
        public long _verticalAxisMaximum = 500;
        private long _verticalAxisMinimum;
        private Size _zoom;

        public DelegateCommand RefreshCommand { get; }
        public event AfterRefreshDelegate AfterRefresh;

        public ClientPerformanceViewModel()
            : base(typeof(ClientPerformanceViewModel).Name)
        {
            // The writer is created only to learn the folder that performance logs live in.
            var performanceWriter = new PerformanceLogWriter(_application);
            _performanceFolder = performanceWriter.PerformanceFolder;
            RefreshCommand = new DelegateCommand(RefreshExecute);
        }

        public void LoadClientPerformanceInformation(DateTime? startDate = null, DateTime? endDate = null)
        {
            LoadClientPerformanceLog(startDate, endDate);
        }

        private void LoadClientPerformanceLog(DateTime? startDate = null, DateTime? endDate = null)
        {
            // Nulling the views makes the ItemCollection and SecondaryItemCollection getters
            // rebuild them, so the chart is cleared even if a later step returns early.
            ClearCollections();
            RaisePropertyChanged(() => ItemCollection);
            RaisePropertyChanged(() => SecondaryItemCollection);
            RaisePropertyChanged(() => ServerCalls);
            RaisePropertyChanged(() => TopServerCalls);
            // The pickers default to now when a bound is missing and may be overwritten below with
            // the latest folder date.
            StartDate = startDate != null ? startDate.Value : DateTime.Now;
            EndDate = endDate != null ? endDate.Value : DateTime.Now;
            var dates = new List<DateTime>();
            
            LoadPerformanceLogRange(_performanceFolder);

            // An early return leaves the collections empty, for example when a start date is given
            // and every folder date is earlier than it.
            if (startDate != null && !_performanceLogRange.Any(log => log.Date >= startDate.Value.Date))
                return;

            if (endDate != null && !_performanceLogRange.Any(log => log.Date <= endDate.Value.Date))
                return;

            // If either bound is missing, only the most recent folder date is loaded, and both
            // pickers are moved to it.
            if (startDate == null || endDate == null)
            {
                if (_performanceLogRange.Any())
                {
                    dates.Add(_performanceLogRange.Max());
                    StartDate = _performanceLogRange.Max();
                    EndDate = _performanceLogRange.Max();
                }
            }
            else if (startDate != null && endDate != null && _performanceLogRange.Any())
            {
                // Both bounds are inclusive and compared by calendar day, so a time of day on the
                // pickers does not exclude folders.
                dates = _performanceLogRange.Where(log => log.Date >= startDate.Value.Date && log.Date <= endDate.Value.Date).ToList();
            }

            if (dates.Any())
                LoadPerformanceLog(dates);
        }

        private void LoadPerformanceLog(List<DateTime> dates)
        {
            if (dates == null)
                return;
            
            // items collects every accepted log line; groupedItems receives two points for each
            // hour of items.
            ObservableConcurrentCollection<IClientPerformanceItemViewModel> items = new ObservableConcurrentCollection<IClientPerformanceItemViewModel>();
            var groupedItems = new ObservableConcurrentCollection<IClientPerformanceItemViewModel>();
            ValidationMessage = string.Empty;
            long minDuration = 0;

            // When the text is not a number, TryParse leaves minDuration at 0, so nothing is
            // filtered out, and the backing field is reset to "0" without a change notification.
            if (!long.TryParse(MinDuration, out minDuration))
                _minDuration = "0";

            foreach (var date in dates)
            {
                // Folder names must match yyyy-MM-dd exactly; a date with no matching folder is
                // skipped.
                string dateFolder = Path.Combine(_performanceFolder, date.ToString("yyyy-MM-dd"));
                if (Directory.Exists(dateFolder))
                {
                    string[] files = Directory.GetFiles(dateFolder);

                    if (files != null && files.Any())
                    {
                        foreach (var file in files)
                        {
                            var fileName = Path.GetFileName(file);

                            // Only .txt files whose names start with the application prefix are
                            // read; other files in the folder are ignored.
                            if (!string.IsNullOrEmpty(fileName) && fileName.StartsWith(_application) && Path.GetExtension(file) == ".txt")
                            {
                                var logLines = File.ReadAllLines(file);

                                foreach (var logLine in logLines)
                                {
                                    // Only end-of-call lines are charted; any other line,
                                    // including one marking the start of a call, is skipped.
                                    if (!string.IsNullOrEmpty(logLine) && logLine.Contains("\tEnd\t"))
                                    {
                                        var lineValues = logLine.Split('\t');
                                        DateTime PerformanceDate;
                                        long PerformanceValue;

                                        // A line must split into exactly five tab fields: field 0
                                        // is the timestamp, field 3 the server call and field 4
                                        // the duration in ms. A line that fails to parse or is
                                        // shorter than minDuration is dropped.
                                        if (lineValues != null && lineValues.Count() == 5 && DateTime.TryParse(lineValues[0], out PerformanceDate) &&
                                            long.TryParse(lineValues[4], out PerformanceValue) && PerformanceValue >= minDuration)
                                        {
                                            var item = new ClientPerformanceItemViewModel
                                            {
                                                DurationDate = PerformanceDate,
                                                DurationValue = PerformanceValue,
                                                DisplayValue = lineValues[3] + " " + PerformanceValue.ToString() + " ms",
                                                ServerCall = lineValues[3]
                                            };
                                            items.Add(item);
                                        }
                                        
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (items.Any())
            {
                //to group average by hour
                foreach (var group in items.GroupBy(b => new DateTime(b.DurationDate.Year, b.DurationDate.Month, b.DurationDate.Day, b.DurationDate.Hour, 0, 0)).OrderBy(gr => gr.Key))
                {
                    // Groups are keyed by the item's timestamp truncated to the hour and processed
                    // in time order.
                    if (group.Count() > 0)
                    {
                        // Integer division truncates the mean; for durations 100, 150 and 151 the
                        // sum is 401 and the average is 133.
                        var avDurationValue = group.Sum(g => g.DurationValue) / group.Count();

                        // Point at the start of the hour.
                        var averageLowItem = new ClientPerformanceItemViewModel()
                        {
                            DurationDate = group.Key,
                            DurationValue = avDurationValue,
                            DisplayValue = avDurationValue.ToString() + " ms"
                        };

                        // A second point one hour later with the same value, so the average series
                        // draws a flat segment across the whole hour.
                        var averageHighItem = new ClientPerformanceItemViewModel()
                        {
                            DurationDate = group.Key.AddHours(1),
                            DurationValue = avDurationValue,
                            DisplayValue = avDurationValue.ToString() + " ms"
                        };
                        groupedItems.Add(averageLowItem);
                        groupedItems.Add(averageHighItem);
                    }
                }
            }

            // Leaves 200 ms of headroom above the slowest call, so a maximum of 850 gives 1050 and
            // no items gives 200. The field is written directly, and the change is announced
            // further down.
            _verticalAxisMaximum = 200 + ((items != null && items.Any()) ? items.Max(b => b.DurationValue) : 0);

            Zoom = new Size(1, 1);

            // Binding is replaced with a new collection instead of refilled, and the view is
            // rebuilt over it.
            Binding = items;
            _itemCollection = new ListCollectionView(Binding as System.Collections.IList);
            RaisePropertyChanged(() => ItemCollection);
            SecondaryBinding = groupedItems;
            _secondaryItemCollection = new ListCollectionView(SecondaryBinding as System.Collections.IList);
            RaisePropertyChanged(() => SecondaryItemCollection);

            // These must run after Binding is set, because the pickers are built from it and
            // setting their selections calls FilterBinding on it.
            BuildServerCalls();
            BuildTopServerCalls();
            RaisePropertyChanged(() => HorizontalAxisLabelFormat);
            RaisePropertyChanged(() => VerticalAxisTitle);
            RaisePropertyChanged(() => VerticalAxisMinimum);
            RaisePropertyChanged(() => VerticalAxisMaximum);
            RaisePropertyChanged(() => MinDuration);
            RaisePropertyChanged(() => PrimaryRangeLowValue);
            RaisePropertyChanged(() => PrimaryRangeHighValue);
        }

        /// <summary>
        /// The leading empty entry means no filter; the remaining entries are the distinct calls in
        /// sorted order.
        /// </summary>
        private void BuildServerCalls()
        {
            ServerCalls = new ObservableCollection<string>();
            ServerCalls.Add(string.Empty);
            // Going through the setter runs FilterBinding with an empty selection, which resets
            // the filter and recomputes the axis maximum.
            ServerCall = string.Empty;
            
            if (Binding != null && Binding.Any())
            {
                foreach (var serverCall in Binding.Select(b => b.ServerCall).Distinct().OrderBy(sc => sc))
                {
                    ServerCalls.Add(serverCall);
                }
            }

            RaisePropertyChanged(() => ServerCalls);
        }

        /// <summary>
        /// Each entry reads as the call's largest duration, a space, then the call name, for
        /// example "850 GetOrders", sorted slowest first; GetServerCall later splits that text back
        /// apart.
        /// </summary>
        private void BuildTopServerCalls()
        {
            TopServerCalls = new ObservableCollection<string>();
            // Like ServerCall, this setter runs FilterBinding, here from the top-call side.
            TopServerCall = string.Empty;
            TopServerCalls.Add(string.Empty);

            if (Binding != null && Binding.Any())
            {
                foreach (var operation in Binding.GroupBy(b => b.ServerCall).Select(group => new
                {
                    ServerCall = group.Key,
                    MaxDurationValue = group.Max(gr => gr.DurationValue)
                }).OrderByDescending(i => i.MaxDurationValue).ToList())
                {
                    TopServerCalls.Add(string.Format("{0} {1}", operation.MaxDurationValue, operation.ServerCall));
                }
            }

            RaisePropertyChanged(() => TopServerCalls);
        }

        /// <summary>
        /// Any subfolder whose name parses as a date under the current culture counts; other
        /// subfolders are ignored.
        /// </summary>
        private void LoadPerformanceLogRange(string path)
        {
            _performanceLogRange = new List<DateTime>();
            
            foreach (var dateFolder in Directory.GetDirectories(path))
            {
                DateTime date;
                if (DateTime.TryParse(Path.GetFileName(dateFolder), out date))
                {
                    _performanceLogRange.Add(date);
                }
            }
        }
        
        /// <summary>
        /// Primary series. FilterBinding adds and removes items in it in place rather than
        /// replacing it.
        /// </summary>
        public ObservableConcurrentCollection<IClientPerformanceItemViewModel> Binding { get; set; }

        /// <summary>
        /// Built lazily because ClearCollections nulls the view; until a load runs, an empty
        /// collection is used if Binding is null.
        /// </summary>
        public ListCollectionView ItemCollection
        {
            get
            {
                if (_itemCollection == null)
                {
                    _itemCollection = new ListCollectionView(Binding ?? new ObservableConcurrentCollection<IClientPerformanceItemViewModel>());
                }
                return _itemCollection;
                
            }
        }

        public ObservableConcurrentCollection<IClientPerformanceItemViewModel> SecondaryBinding { get; set; }

        /// <summary>
        /// Same lazy rebuild for the hourly-average series.
        /// </summary>
        public ListCollectionView SecondaryItemCollection
        {
            get
            {
                if (_secondaryItemCollection == null)
                {
                    _secondaryItemCollection = new ListCollectionView(SecondaryBinding ?? new ObservableConcurrentCollection<IClientPerformanceItemViewModel>());
                }
                return _secondaryItemCollection;
            }
        }

        /// <summary>
        /// The current collection instances are emptied in place. The pickers are replaced without
        /// notification, which is raised by the caller.
        /// </summary>
        public void ClearCollections()
        {
            if (Binding != null)
                Binding.Clear();
            if (SecondaryBinding != null)
                SecondaryBinding.Clear();
            _itemCollection = null;
            _secondaryItemCollection = null;
            _filteredItems = new List<IClientPerformanceItemViewModel>();
            ServerCalls = new ObservableCollection<string>();
            TopServerCalls = new ObservableCollection<string>();
        }

        public virtual DateTime? StartDate
        {
            get { return _startDate; }
            set
            {
                _startDate = value;
                RaisePropertyChanged(() => StartDate);
            }
        }

        public virtual DateTime? EndDate
        {
            get { return _endDate; }
            set
            {
                _endDate = value;
                RaisePropertyChanged(() => EndDate);
            }
        }

        public ObservableCollection<string> ServerCalls { get; set; }

        /// <summary>
        /// The setter re-filters on every assignment, even when the value does not change.
        /// </summary>
        public string ServerCall
        {
            get
            {
                return _serverCall;
            }
            set
            {
                _serverCall = value;
                RaisePropertyChanged(() => ServerCall);
                FilterBinding(false);
            }
        }

        /// <summary>
        /// Puts back every item removed by the previous filter, then applies the selection from the
        /// picker that changed and updates the other picker's selection through its backing field,
        /// so its setter does not run a second filter.
        /// </summary>
        private void FilterBinding(bool isSourceTopServerCall)
        {
            //Return filtered items back to the binding and clear the filtered
            Binding.AddRange(_filteredItems);
            _filteredItems = new List<IClientPerformanceItemViewModel>();
            var serverCall = isSourceTopServerCall ? TopServerCall : ServerCall;
            if (serverCall == null)
                serverCall = string.Empty;
            var selectedCall = serverCall;

            if(isSourceTopServerCall)
            {
                // A top-call entry such as "850 GetOrders" becomes "GetOrders" before filtering.
                selectedCall = GetServerCall(serverCall);
                _serverCall = selectedCall;
                RaisePropertyChanged(() => ServerCall);                
            }
            else if(TopServerCalls != null)
            {
                // Finds the top-call entry for the same call, or null when there is none, for
                // example when the empty entry is chosen.
                _topServerCall = TopServerCalls.FirstOrDefault(sc => selectedCall == GetServerCall(sc));
                RaisePropertyChanged(() => TopServerCall);
            }
                
            //fill list with filtered only if any filter selected
            if (!string.IsNullOrEmpty(selectedCall) )
            {
                // Everything except the chosen call is moved aside, so Binding holds only that
                // call's items.
                _filteredItems.AddRange(Binding.Where(b => b.ServerCall != selectedCall));
                Binding.RemoveRange(_filteredItems);
            }
            //recalculate max vertical axis value
            if (Binding != null && Binding.Any())
            {
                // The axis fits the filtered items with 200 ms of headroom. If the filter leaves
                // nothing, the axis and the view are not changed.
                VerticalAxisMaximum = Binding.Max(b => b.DurationValue) + 200;
              
                _itemCollection = new ListCollectionView(Binding as System.Collections.IList);
            }

            RaisePropertyChanged(() => ItemCollection);
            
        }

        /// <summary>
        /// Returns the text after the single space, and an empty string when the entry does not
        /// split into exactly two parts, such as the empty entry or a call name that itself
        /// contains a space.
        /// </summary>
        private string GetServerCall(string topServerCall)
        {
            string serverCall = string.Empty;
            var serverCallInf = topServerCall.Split(' ');

            if (serverCallInf != null && serverCallInf.Count() == 2)
                serverCall = serverCallInf[1];

            return serverCall;
        }

        public ObservableCollection<string> TopServerCalls { get; set; }

        /// <summary>
        /// Selecting a top-call entry filters by the call name inside it and also selects that call
        /// in ServerCalls.
        /// </summary>
        public string TopServerCall
        {
            get
            {
                return _topServerCall;
            }
            set
            {
                _topServerCall = value;
                RaisePropertyChanged(() => TopServerCall);
                FilterBinding(true);
            }
        }
        
        /// <summary>
        /// A failed validation leaves the current chart as it is, with ValidationMessage explaining
        /// why; AfterRefresh fires only after a reload.
        /// </summary>
        private void RefreshExecute()
        {
            if (!Validate())
                return;
            
            LoadClientPerformanceInformation(StartDate, EndDate);
            if (AfterRefresh != null) 
                AfterRefresh();
        }

        /// <summary>
        /// Checks run in order and the first failure sets the message: both dates present, start
        /// not after end, span within limit, minimum duration in range.
        /// </summary>
        private bool Validate()
        {
            if (StartDate == null || EndDate == null)
            {
                ValidationMessage = ClientPerformanceViewModelResource.InvalidDateRange;
                return false;
            }

            if (StartDate.Value > EndDate.Value)
            {
                ValidationMessage = ClientPerformanceViewModelResource.InvalidDateRange;
                return false;
            }
            
            // limit the load to 7 days
            if ((EndDate.Value.Date - StartDate.Value.Date).TotalDays > 7)
            {
                // The span is measured in whole calendar days, so a start seven days before the
                // end passes and eight days fails, which allows up to eight folder dates.
                ValidationMessage = ClientPerformanceViewModelResource.MaxDateRange;
                return false;
            }

            long minDuration;

            // Accepts whole milliseconds from 0 to 30000 inclusive, for example "-5" or "abc"
            // fails.
            if (!long.TryParse(MinDuration, out minDuration) || minDuration < 0 || minDuration > 30000)
            {
                ValidationMessage = ClientPerformanceViewModelResource.InvalidMinDuration;
                return false;
            }

            // Clears any earlier message on success.
            ValidationMessage = string.Empty;
            return true;
        }

        public string ValidationMessage
        {
            get
            {
                return _validationMessage;
            }
            set
            {
                _validationMessage = value;
                RaisePropertyChanged(() => ValidationMessage);
            }
        }

        /// <summary>
        /// Raw text from the input field; it is parsed again by both Validate and
        /// LoadPerformanceLog.
        /// </summary>
        public string MinDuration
        {
            get
            {
                return _minDuration;
            }
            set
            {
                _minDuration = value;
                RaisePropertyChanged(() => MinDuration);
            }
        }

        // Chart Ranges
        public string HorizontalAxisLabelFormat
        {
            // Axis labels are month, day, year and time on three lines; when the culture extension
            // reports French, the day comes before the month.
            get
            {
                if (!CultureInfo.CurrentUICulture.IsCultureFrench())
                {
                    return "MMM d" + System.Environment.NewLine + "yyyy" + System.Environment.NewLine + "HH:mm";
                }
                else
                {
                    return "d MMM" + System.Environment.NewLine + "yyyy" + System.Environment.NewLine + "HH:mm";
                }
            }
        }

        /// <summary>
        /// The setter is used by filtering, while a load writes the field and notifies separately.
        /// </summary>
        public long VerticalAxisMaximum
        {
            get
            {
                return _verticalAxisMaximum;
            }
            set
            {
                _verticalAxisMaximum = value;
                RaisePropertyChanged(() => VerticalAxisMaximum);
            }
        }

        /// <summary>
        /// Nothing here changes it, so it stays 0 unless set from outside.
        /// </summary>
        public long VerticalAxisMinimum
        {
            get
            {
                return _verticalAxisMinimum;
            }
            set
            {
                _verticalAxisMinimum = value;
                RaisePropertyChanged(() => VerticalAxisMinimum);
            }
        }

        public string VerticalAxisTitle
        {
            get
            {
                return "ms";
            }
        }

        /// <summary>
        /// Fixed primary range of 0 to 500 ms, the same as the default vertical maximum.
        /// </summary>
        public long PrimaryRangeLowValue
        {
            get
            {
                return 0;
            }
        }

        public long PrimaryRangeHighValue
        {
            get
            {
                return 500;
            }
        }

        /// <summary>
        /// Notifies only on a real change; each load resets it to 1 by 1.
        /// </summary>
        public Size Zoom
        {
            get
            {
                return _zoom;
            }
            set
            {
                if (_zoom != value)
                {
                    _zoom = value;
                    RaisePropertyChanged(() => Zoom);
                }
            }
        }
        
    }
}
