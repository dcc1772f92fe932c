/*
 * Loads paged event history for one referenced item through an events-history controller and shows
 * it as grid rows, with date filters and a load-next command. SetEventsHistoryData resets paging
 * and the list. ReadEventsHistory then builds read criteria from the reference type, the ViewAll
 * flag and the date range, and passes ReadEventsHistoryCallback to the controller. The callback
 * appends rows, so successive pages build up in EventsHistories. Changing ViewAll, the quick
 * filter or either date restarts from page zero through SetEventsHistoryData.
 * LoadNextEventsHistoriesCommand advances the zero-based page field and reads again with the last
 * reference type.
 */
using Microsoft.Practices.ObjectBuilder2;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface.EventsHistory;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using Infrastructure.DataContract.Enum;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using EventsHistory = Infrastructure.DataContract.EventsHistory;
using Infrastructure.DataContract.EventsHistory.Enum;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModelService.Persistence;
using Infrastructure.DataContract.Common;

namespace Pharmacy.Presentation.ViewModel
{
    public class EventsHistoryViewModel : ContainerViewModel, IEventsHistoryViewModel, IPersistenceService<Guid[]>
    {
        #region Fields

        /// <summary>
        /// Rows asked for in each read; also the divisor for TotalPageCount and the multiplier for
        /// the paging start offset.
        /// </summary>
        private const int EventsHistoriesPageSize = 200;

        /// <summary>
        /// Resolved on the first use of EventsHistoryController, so the factory runs no earlier
        /// than the first read.
        /// </summary>
        private readonly Lazy<IEventsHistoryController> _eventsHistoryController;

        private ObservableCollection<EventsHistoryItemViewModel> _eventsHistories;

        private bool _viewAll;

        private QuickDateFilter _quickDateFilterValue;

        private DateTime? _fromDateFilter;

        private DateTime? _toDateFilter;

        private bool _isLoadingVisible;

        private bool _isHeaderVisible;

        private int _totalEventsHistoriesCount;

        /// <summary>
        /// Zero-based; the public CurrentPageIndex shows this value plus one.
        /// </summary>
        private int _currentPageIndex;

        #endregion

        public EventsHistoryViewModel(Func<IEventsHistoryController> eventsHistoryController)
            : base(typeof(EventsHistoryViewModel).Name)
        {
            _eventsHistoryController = new Lazy<IEventsHistoryController>(eventsHistoryController);
            _eventsHistories = new ObservableCollection<EventsHistoryItemViewModel>();
            IsHeaderVisible = true;
            // The can-execute check is refreshed when TotalEventsHistoriesCount is set, which
            // happens on every reset and every read result.
            LoadNextEventsHistoriesCommand = new DelegateCommand(LoadNextEventsHistoriesCommandExecute, LoadNextEventsHistoriesCommandCanExecute);
        }

        private IEventsHistoryController EventsHistoryController
        {
            get { return _eventsHistoryController.Value; }
        }

        public ObservableCollection<EventsHistoryItemViewModel> EventsHistories
        {
            get { return _eventsHistories ?? (_eventsHistories = new ObservableCollection<EventsHistoryItemViewModel>()); }
        }

        public bool IsNoDataVisible
        {
            // The no-data panel and the grid never show together, and both hide while Loading is
            // true; IsLoading raises both so the view reads them again.
            get { return (EventsHistories == null || !EventsHistories.Any()) && !Loading; }
        }

        public bool IsGridVisible
        {
            get { return EventsHistories != null && EventsHistories.Any() && !Loading; }
        }

        public Action ScrollGridToTop { get; set; }

        /// <summary>
        /// Id from the last SetEventsHistoryData call; Guid.Empty means nothing is loaded and no
        /// read is made.
        /// </summary>
        private Guid ReferenceUniqueId
        {
            get; set;
        }

        /// <summary>
        /// Criteria of the last read; LoadNextEventsHistoriesCommand and the filter setters take
        /// the reference type from here.
        /// </summary>
        private EventsHistory.ReadEventsHistoriesDataContract CurrentReadEventsHistoriesCriteria
        {
            get; set;
        }

        public bool IsViewAllAvailable
        {
            // ViewAll is offered only after a read for patient general notes.
            get { return CurrentReadEventsHistoriesCriteria != null && CurrentReadEventsHistoriesCriteria.ReferenceType == ReferenceType.PatientGeneralNotes; }
        }

        public bool ViewAll
        {
            get { return _viewAll; }
            // Reloads from page zero with the last reference type, so the criteria of a first read
            // must already exist when this is set.
            set
            {
                _viewAll = value;
                RaisePropertyChanged(()=>IsViewAllAvailable);
                SetEventsHistoryData(CurrentReadEventsHistoriesCriteria.ReferenceType, ReferenceUniqueId);
            }
        }

        public ObservableConcurrentCollection<EnumViewModel<QuickDateFilter>> QuickDateFilterList
        {
            get 
            {
                // Built anew on every get, with NoFilter left out of the choices.
                return new ObservableConcurrentCollection<EnumViewModel<QuickDateFilter>>
                    (
                        EnumViewModel<QuickDateFilter>.GetItems()
                        .Where(f => f.Value != QuickDateFilter.NoFilter)
                    );
            }
        }

        public QuickDateFilter QuickDateFilterValue
        {
            get
            {
                return _quickDateFilterValue;
            }
            set
            {
                // Only a real change recomputes the dates and reloads.
                if (_quickDateFilterValue != value)
                {
                    _quickDateFilterValue = value;
                    RaisePropertyChanged(() => QuickDateFilterValue);
                    UpdateDateFilters();
                }
            }
        }

        public DateTime? FromDateFilter
        {
            get 
            { 
                return _fromDateFilter; 
            }
            set
            {
                _fromDateFilter = value;
                RaisePropertyChanged(() => FromDateFilter);
                // A manual date always turns the quick filter to Custom. The field is set directly,
                // as the setter would start a reload of its own besides the one on the next line.
                _quickDateFilterValue = QuickDateFilter.Customized;
                RaisePropertyChanged(() => QuickDateFilterValue);
                SetEventsHistoryData(CurrentReadEventsHistoriesCriteria?.ReferenceType ?? default(ReferenceType), ReferenceUniqueId);
            }
        }

        public DateTime? ToDateFilter
        {
            get 
            { 
                return _toDateFilter; 
            }
            set
            {
                // Works like FromDateFilter: the quick-filter field is set directly so that only
                // one reload runs.
                _toDateFilter = value;
                RaisePropertyChanged(() => ToDateFilter);
                _quickDateFilterValue = QuickDateFilter.Customized;
                RaisePropertyChanged(() => QuickDateFilterValue);
                SetEventsHistoryData(CurrentReadEventsHistoriesCriteria?.ReferenceType ?? default(ReferenceType), ReferenceUniqueId);
            }
        }

        /// <summary>
        /// Recomputes both date fields from the quick filter, then reloads. The end date is today
        /// at midnight, while the start keeps the current time of day: at 15:30 on the 20th,
        /// LastWeek gives the 13th at 15:30 to the 20th at 00:00.
        /// </summary>
        private void UpdateDateFilters()
        {
            switch (QuickDateFilterValue)
            {
                // Clearing both bounds means ReadEventsHistory sends no date criteria.
                case QuickDateFilter.NoFilter:
                    _toDateFilter = null;
                    _fromDateFilter = null;
                    break;
                case QuickDateFilter.LastWeek:
                    _toDateFilter = DateTime.Today;
                    _fromDateFilter = DateTime.Now.AddDays(-7);
                    break;
                case QuickDateFilter.Last2Weeks:
                    _toDateFilter = DateTime.Today;
                    _fromDateFilter = DateTime.Now.AddDays(-14);
                    break;
                case QuickDateFilter.LastMonth:
                    _toDateFilter = DateTime.Today;
                    _fromDateFilter = DateTime.Now.AddMonths(-1);
                    break;
                case QuickDateFilter.Last3Months:
                    _toDateFilter = DateTime.Today;
                    _fromDateFilter = DateTime.Now.AddMonths(-3);
                    break;
                case QuickDateFilter.Last6Months:
                    _toDateFilter = DateTime.Today;
                    _fromDateFilter = DateTime.Now.AddMonths(-6);
                    break;
                case QuickDateFilter.LastYear:
                    _toDateFilter = DateTime.Today;
                    _fromDateFilter = DateTime.Now.AddYears(-1);
                    break;
                // Customized and unlisted values keep the dates the user typed; the reload below
                // still runs.
                case QuickDateFilter.Customized:
                    break;
                default:
                    break;
            }

            RaisePropertyChanged(() => ToDateFilter);
            RaisePropertyChanged(() => FromDateFilter);
            SetEventsHistoryData(CurrentReadEventsHistoriesCriteria?.ReferenceType ?? default(ReferenceType), ReferenceUniqueId);
        }

        /// <summary>
        /// Drives the spinner and raises again each property whose value depends on Loading or on
        /// the list.
        /// </summary>
        private void IsLoading(bool isLoading)
        {
            IsLoadingVisible = isLoading;
            RaisePropertyChanged(() => Loading);
            RaisePropertyChanged(() => EventsHistories);
            RaisePropertyChanged(() => IsNoDataVisible);
            RaisePropertyChanged(() => IsGridVisible);
            RaisePropertyChanged(() => IsViewAllAvailable);
        }

        public bool IsLoadingVisible
        {
            get { return _isLoadingVisible; }
            set
            {
                _isLoadingVisible = value;
                RaisePropertyChanged(() => IsLoadingVisible);
            }
        }

        public bool IsHeaderVisible
        {
            get { return _isHeaderVisible; }
            set
            {
                _isHeaderVisible = value;
                RaisePropertyChanged(() => IsHeaderVisible);
            }
        }

        public void SetEventsHistoryData(ReferenceType referenceType, Guid referenceUniqueId)
        {
            // Resets before reading: a count of 0 and a page index of 0 restart paging, and
            // calling the callback with null clears the list so the new first page is not appended
            // to old rows.
            Active = false;
            Loading = true;
            ClearDirtyFlags();
            TotalEventsHistoriesCount = 0;
            CurrentPageIndex = 0;
            ReadEventsHistoryCallback(null);

            // A different reference turns ViewAll off through the field, because the ViewAll
            // setter would start a reload of its own.
            if (referenceUniqueId != ReferenceUniqueId)
            {
                _viewAll = false;
                RaisePropertyChanged(() => ViewAll);
            }

            ReferenceUniqueId = referenceUniqueId;

            // With an empty id the view stays cleared, and Active false and Loading true stay as
            // set above.
            if (ReferenceUniqueId == Guid.Empty)
            {
                return;
            }
            
            ReadEventsHistory(referenceType);

            // Set once the read has been handed to the controller.
            Active = true;
            Loading = false;
        }

        private void ReadEventsHistory(ReferenceType referenceType)
        {
            // The paging start is page index times page size: index 2 gives Start 400 and Size
            // 200.
            CurrentReadEventsHistoriesCriteria = new EventsHistory.ReadEventsHistoriesDataContract
            {
                HideUselessDescriptions = true,
                ReferenceType = referenceType,
                Paging = new PagingDataContract
                {
                    Start = _currentPageIndex * EventsHistoriesPageSize,
                    Size = EventsHistoriesPageSize
                }
            };

            // Each reference type filters on a different id: prescriptions by
            // PrescriptionUniqueId, general notes by patient, and every other type by
            // ReferenceUniqueId.
            if (referenceType == ReferenceType.PrescriptionService)
            {
                CurrentReadEventsHistoriesCriteria.PrescriptionUniqueId = ReferenceUniqueId;
            }
            else
            {
                if (referenceType == ReferenceType.PatientGeneralNotes)
                {
                    // With ViewAll the read carries only the patient id; without it, the same id
                    // is also sent as ReferenceUniqueId.
                    if (ViewAll)
                    {
                        CurrentReadEventsHistoriesCriteria.PatientUniqueId = ReferenceUniqueId;
                    }
                    else
                    {
                        CurrentReadEventsHistoriesCriteria.PatientUniqueId = ReferenceUniqueId;
                        CurrentReadEventsHistoriesCriteria.ReferenceUniqueId = ReferenceUniqueId;
                    }
                }
                else
                {
                    CurrentReadEventsHistoriesCriteria.ReferenceUniqueId = ReferenceUniqueId;
                }
            }
            // Each date bound is sent only when it has a value, so an open side of the range adds
            // no filter.
            if (FromDateFilter.HasValue)
            {
                CurrentReadEventsHistoriesCriteria.FromDate = FromDateFilter.Value;
            }

            if (ToDateFilter.HasValue)
            {
                CurrentReadEventsHistoriesCriteria.ToDate = ToDateFilter.Value;
            }

            // The loading state is shown before the controller call, and the callback's
            // IsLoading(false) hides it again.
            IsLoading(true);
            EventsHistoryController.ReadEventsHistory(CurrentReadEventsHistoriesCriteria, ReadEventsHistoryCallback);
        }

        /// <summary>
        /// Appends rather than replaces, so pages build up. A null result or null list clears all
        /// rows and sets the count to 0.
        /// </summary>
        private void ReadEventsHistoryCallback(EventsHistory.EventsHistoriesDataContract eventsHistories)
        {
            IsLoading(false);

            if (eventsHistories == null || eventsHistories.EventsHistories == null)
            {
                TotalEventsHistoriesCount = 0;
                EventsHistories.Clear();
            }
            else
            {
                // A missing total becomes 0, which also disables LoadNextEventsHistoriesCommand.
                TotalEventsHistoriesCount = eventsHistories.TotalNumberOfRecords.GetValueOrDefault();
                EventsHistories.AddRange(eventsHistories.EventsHistories.SelectMany(ConvertToEventsHistorySummary));
            }

            RaisePropertyChanged(() => EventsHistories);
            RaisePropertyChanged(() => IsNoDataVisible);
            RaisePropertyChanged(() => IsGridVisible);
        }

        /// <summary>
        /// Gives one row per detail entry, or a single row when the event has no details: an event
        /// with three details yields three rows.
        /// </summary>
        private EventsHistoryItemViewModel[] ConvertToEventsHistorySummary(EventsHistory.EventsHistoryDataContract eventsHistory)
        {
            if (eventsHistory.EventsHistoryDetails != null && eventsHistory.EventsHistoryDetails.Any())
            {
                return eventsHistory.EventsHistoryDetails.Select(i => new EventsHistoryItemViewModel(eventsHistory, i)).ToArray();
            }

            return new[] { new EventsHistoryItemViewModel(eventsHistory) };
        }

        public override void OnLanguageChange(System.Globalization.CultureInfo culture)
        {
            base.OnLanguageChange(culture);

            // Each row updates its own language; the raise makes the grid read the rows again.
            EventsHistories.ForEach(eh => eh.OnLanguageChange(culture));
            RaisePropertyChanged(() => EventsHistories);
        }

        public void AssignDataContext(ref Guid[] dataContract)
        {
            // This view model takes no persisted data context; data is loaded through
            // SetEventsHistoryData.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Navigation requests throw a deprecation exception, both in the target check and on
        /// arrival.
        /// </summary>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new Infrastructure.Common.Exception.RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new Infrastructure.Common.Exception.RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        public int TotalEventsHistoriesCount
        {
            get
            {
                return _totalEventsHistoriesCount;
            }
            set
            {
                // TotalPageCount, the displayed page number and the command's can-execute all
                // depend on the total, so all of them are raised here.
                _totalEventsHistoriesCount = value;
                RaisePropertyChanged(() => TotalEventsHistoriesCount);
                RaisePropertyChanged(() => TotalPageCount);
                RaisePropertyChanged(() => CurrentPageIndex);
                LoadNextEventsHistoriesCommand.RaiseCanExecuteChanged();
            }
        }

        public int TotalPageCount
        {
            // Ceiling division: 450 records give 2 + 1 = 3 pages, 400 give 2, and 0 give 0.
            get { return (_totalEventsHistoriesCount / EventsHistoriesPageSize) + (_totalEventsHistoriesCount % EventsHistoriesPageSize > 0 ? 1 : 0); }
        }

        public int CurrentPageIndex
        {
            get
            {
                // Returns the one-based page for display, or 0 when there are no records; the
                // setter takes the zero-based value.
                if (_totalEventsHistoriesCount <= 0)
                {
                    return 0;
                }

                return _currentPageIndex + 1;
            }
            set
            {
                _currentPageIndex = value;
                RaisePropertyChanged(() => CurrentPageIndex);
            }
        }

        public DelegateCommand LoadNextEventsHistoriesCommand { get; private set; }

        private void LoadNextEventsHistoriesCommandExecute()
        {
            // Steps the zero-based field, not the one-based getter: after the first page the field
            // goes from 0 to 1, so Start becomes 200.
            CurrentPageIndex = _currentPageIndex + 1;
            ReadEventsHistory(CurrentReadEventsHistoriesCriteria.ReferenceType);
        }

        private bool LoadNextEventsHistoriesCommandCanExecute()
        {
            // Compares the one-based page with the page count: with 450 records, pages 1 and 2
            // allow another load and page 3 does not. The CurrentPageIndex setter does not refresh
            // this check; the count set in the callback does.
            return _totalEventsHistoriesCount > 0 && CurrentPageIndex < TotalPageCount;
        }
    }
}
