/*
 * Backs a paged, filterable grid of communication notifications. Filter properties build a read
 * request that goes through a lazily created controller, and the results are appended to an
 * observable collection thirty rows at a time. Most filter setters call ApplyFilters, which clears
 * the grid and reads the first page again. It does nothing during a full reset or a language
 * change, so SetNotificationsData produces a single clear and a single read. A version counter,
 * incremented on every clear, discards callbacks from reads issued before that clear, while the
 * next-page command appends further pages. Display properties choose between a loading indicator,
 * the grid and an explanatory empty message, based on service availability, date validity and row
 * count.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Patient;
using Infrastructure.WPF.ViewModelService.Validation;
using Microsoft.Practices.ObjectBuilder2;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Pharmacy.DataContract.Converter;
using Pharmacy.DataContract.Search;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Communications.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Communications.Interface;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModel.Interface;

namespace Pharmacy.Presentation.Module.Communications.ViewModels
{
    public class CommunicationNotificationsViewModel : ContainerViewModel, ICommunicationNotificationsViewModel
    {
        #region Private Members

        /// <summary>
        /// Rows requested per read; it is also the multiplier for the paging offset and the divisor
        /// for the page count, so zero-based page 2 starts at row 60.
        /// </summary>
        private const int NotificationsPageSize = 30;

        #region Services

        /// <summary>
        /// Wraps the injected factory so the controller is only created on first use, for example
        /// by the first read or when the sender list asks for the internal service user.
        /// </summary>
        private readonly Lazy<ICommunicationNotificationsController> _communicationNotificationsController;

        private ICommunicationNotificationsController CommunicationNotificationsController
        {
            get { return _communicationNotificationsController.Value; }
        }

        #endregion

        #region ViewModel Properties

        /// <summary>
        /// Grid rows; items are appended page by page and are only removed by
        /// ReadNotificationsCallback(null).
        /// </summary>
        private ObservableConcurrentCollection<CommunicationNotificationsItemViewModel> _notifications;
        /// <summary>
        /// True only while OnLanguageChange runs, so that re-raising filter properties there cannot
        /// reach ApplyFilters and start a fresh read.
        /// </summary>
        private bool _languageChanging;

        private bool _isLoadingVisible;

        private DateTime? _startDateFilter;
        private DateTime? _endDateFilter;

        private PatientSearchResultDataContract _patientFilter;

        private ObservableConcurrentCollection<EnumViewModel<CommunicationNotificationSendingPreference>> _notificationTypeList;
        private CommunicationNotificationSendingPreference _notificationTypeFilter;

        private ObservableConcurrentCollection<ApplicationUserDataContract> _inChargePersonList;
        /// <summary>
        /// Guid.Empty means no in-charge filter; it matches the "all users" placeholder at the top
        /// of the list and is sent to the back end as null.
        /// </summary>
        private Guid _inChargePersonFilter;
        private bool _isInactiveInChargePersonIncluded;

        private ObservableConcurrentCollection<EnumViewModel<CommunicationNotificationMessageType>> _sentMessageList;
        private CommunicationNotificationMessageType _sentMessageFilter;

        private ObservableConcurrentCollection<ApplicationUserDataContract> _senderList;
        /// <summary>
        /// Same convention as the in-charge filter: Guid.Empty selects the "all users" entry and
        /// sends no sender criterion.
        /// </summary>
        private Guid _senderFilter;
        private bool _isInactiveSenderIncluded;

        private ObservableConcurrentCollection<EnumViewModel<CommunicationNotificationMessageMode>> _messageModeList;
        private CommunicationNotificationMessageMode _messageModeFilter;

        private ObservableConcurrentCollection<EnumViewModel<CommunicationNotificationStatus>> _statusList;
        private CommunicationNotificationStatus _statusFilter;

        private int _totalNotificationsCount;
        /// <summary>
        /// Zero-based page index used for the paging offset; the public CurrentPageIndex exposes it
        /// one-based.
        /// </summary>
        private int _currentPageIndex;
        /// <summary>
        /// Incremented each time the grid is cleared; a read captures it when issued, and its
        /// result is applied only if the value is unchanged when the callback arrives.
        /// </summary>
        private int _notificationsReadVersion;

        #endregion

        #endregion

        #region Constructor

        /// <summary>
        /// The constructor sets no filter values and issues no read; SetNotificationsData performs
        /// the initial setup.
        /// </summary>
        public CommunicationNotificationsViewModel(IPatientSearchAutoCompleteBoxViewModel patientSearchAutoCompleteBoxViewModel,
                                                   Func<ICommunicationNotificationsController> communicationNotificationsController)
            : base(typeof(CommunicationNotificationsViewModel).Name)
        {
            _communicationNotificationsController = new Lazy<ICommunicationNotificationsController>(communicationNotificationsController);
            _notifications = new ObservableConcurrentCollection<CommunicationNotificationsItemViewModel>();

            PatientSearchAutoCompleteBoxViewModel = patientSearchAutoCompleteBoxViewModel;
            // Choosing a patient in the search box sets PatientFilter, and typing in it clears
            // PatientFilter; both go through the setter and so trigger ApplyFilters.
            PatientSearchAutoCompleteBoxViewModel.SearchResultChosenEvent += OnPatientSearchResultChosen;
            PatientSearchAutoCompleteBoxViewModel.SearchStringChangingEvent += OnPatientSearchStringChanging;

            ResetFiltersCommand = new DelegateCommand(ResetFiltersCommandExecute);
            // The can-execute state is only requeried when TotalNotificationsCount is set, which
            // happens on every clear and every accepted read.
            LoadNextNotificationsCommand = new DelegateCommand(LoadNextNotificationsCommandExecute, LoadNextNotificationsCommandCanExecute);
        }

        #region Notifications

        /// <summary>
        ///     Returns the observable collection of notification items displayed in the grid
        /// </summary>
        public ObservableConcurrentCollection<CommunicationNotificationsItemViewModel> Notifications
        {
            // Recreates an empty collection if the field is null, so callers and the display
            // properties never receive null.
            get { return _notifications ?? (_notifications = new ObservableConcurrentCollection<CommunicationNotificationsItemViewModel>()); }
        }

        #endregion

        #region Commands

        /// <summary>
        ///     The Reset Filters command.
        ///     Executes <see cref="ResetFiltersCommandExecute" /> method.
        /// </summary>
        public DelegateCommand ResetFiltersCommand { get; private set; }

        /// <summary>
        ///     Executes the Reset Filters command.
        /// </summary>
        private void ResetFiltersCommandExecute()
        {
            // Resetting filters is the same as the initial load: defaults are restored, the grid
            // is cleared and the first page is read again.
            SetNotificationsData();
        }

        #endregion

        #endregion

        #region General Methods

        /// <summary>
        ///     Sets the notifications data.
        /// </summary>
        public void SetNotificationsData()
        {
            // Setting Loading to true makes ApplyFilters do nothing, so the filter assignments
            // below do not each clear and reread; the single clear and read happen at the end,
            // once all defaults are in place.
            Active = false;
            Loading = true;
            
            this.ClearDirtyFlags();

            // IsPatientDisplay is computed from the application context rather than stored, so
            // bound views are told it may have changed.
            RaisePropertyChanged(() => IsPatientDisplay);

            // Reset here so the page counter and the next-page command start from zero before any
            // read.
            TotalNotificationsCount = 0;
            CurrentPageIndex = 0;

            // The default window is the last month: at 10:30 now, the start is midnight of the
            // same calendar day one month earlier and the end is the current time. Each date
            // setter revalidates both dates, so an error raised while only the start has changed
            // is re-evaluated when the end is assigned.
            var currentDate = DateTime.Now.AddMonths(-1);
            StartDateFilter = currentDate.Date;
            EndDateFilter = DateTime.Now;

            // In a patient tab the filter is locked to the active patient, converted to the search
            // result contract; otherwise no patient criterion is sent.
            PatientFilter = IsPatientDisplay
                ? new PatientSearchResultConverter().ConvertTo(ViewModelFactory.ApplicationContext.ActivePatient, typeof(PatientSearchResultDataContract)) as PatientSearchResultDataContract
                : null;
            NotificationTypeFilter = CommunicationNotificationSendingPreference.All;
            InChargePersonFilter = Guid.Empty;
            IsInactiveInChargePersonIncluded = false;
            SentMessageFilter = CommunicationNotificationMessageType.All;
            SenderFilter = Guid.Empty;
            IsInactiveSenderIncluded = false;
            MessageModeFilter = CommunicationNotificationMessageMode.All;
            StatusFilter = CommunicationNotificationStatus.All;

            // Outside a patient tab the search box is emptied so its text matches the null patient
            // filter.
            if (!IsPatientDisplay)
            {
                PatientSearchAutoCompleteBoxViewModel.ClearSearchResults();
                PatientSearchAutoCompleteBoxViewModel.SetSearchStringValue(string.Empty);
            }

            // Clearing first increments the read version, so any read still pending from before
            // the reset is ignored. It also resets the page index to zero before page one is
            // requested.
            ReadNotificationsCallback(null);
            ReadNotifications();

            // Restoring Loading re-enables ApplyFilters for later user changes; the loading
            // indicator for the read itself is driven by IsLoadingVisible, not by Loading.
            Active = true;
            Loading = false;
        }

        /// <summary>
        ///     Current read criteria.
        /// </summary>
        private ReadCommunicationNotificationsDataContract CurrentReadCommunicationNotificationsCriteria { get; set; }

        /// <summary>
        ///     Reads notifications from back-end, if the service is active and the date filters valid.
        /// </summary>
        private void ReadNotifications()
        {
            // When the service is off or the dates are invalid, nothing is requested. The grid
            // stays as it was (empty after a clear), and EmptyNotificationsSectionMessage explains
            // why.
            if (IsNotificationServiceEnabled  
                && AreDateFiltersValid)
            {
                // A Guid.Empty user filter and a null patient become null criteria, while enum
                // filters are sent as they are, including their All values. With _currentPageIndex
                // 2 the paging asks for 30 rows starting at row 60.
                var criteria = new ReadCommunicationNotificationsDataContract
                               {
                                   StartDate = StartDateFilter.Value,
                                   EndDate = EndDateFilter.Value,
                                   PatientUniqueId = PatientFilter == null ? null : (Guid?)PatientFilter.UniqueId,
                                   InChargePersonUniqueId = InChargePersonFilter != Guid.Empty ? (Guid?)InChargePersonFilter : null,
                                   SenderUniqueId = SenderFilter != Guid.Empty ? (Guid?)SenderFilter : null,
                                   NotificationType = NotificationTypeFilter,
                                   MessageType = SentMessageFilter,
                                   MessageMode = MessageModeFilter,
                                   Status = StatusFilter,
                                   Paging = new PagingDataContract
                                            {
                                                Start = _currentPageIndex * NotificationsPageSize,
                                                Size = NotificationsPageSize
                                            }
                               };

                // Stored only when a request is actually sent, so IsDateFiltersChanged compares
                // against the last dates the back end received.
                CurrentReadCommunicationNotificationsCriteria = criteria;

                // Shows the loading state before the call; ReadNotificationsCallback turns it off
                // again when an accepted result arrives.
                IsLoading(true);
                // The local copy keeps the value at issue time, while the lambda reads the field
                // when it runs, so the comparison sees any clear that happened in between.
                var readVersion = _notificationsReadVersion;
                CommunicationNotificationsController.ReadCommunicationNotifications(CurrentReadCommunicationNotificationsCriteria, result =>
                {
                    // A read issued before the grid was last cleared is dropped, so the next
                    // pages of the current filters still accumulate.
                    if (readVersion == _notificationsReadVersion)
                    {
                        ReadNotificationsCallback(result);
                    }
                });
            }
        }

        /// <summary>
        ///     Displays read notifications in the grid.
        /// </summary>
        private void ReadNotificationsCallback(CommunicationNotificationsDataContract notifications)
        {
            // DeferRefresh holds back collection change notifications until the using block ends,
            // so a clear or a whole page of additions refreshes bound views once.
            using (Notifications.DeferRefresh())
                if (notifications == null)
                {
                    // A null argument is the clear path: counts return to zero, and the version
                    // increment makes pending reads stale.
                    TotalNotificationsCount = 0;
                    CurrentPageIndex = 0;
                    _notificationsReadVersion++;

                    Notifications.Clear();
                }
                else
                {
                    // Rows are appended, not replaced, so each next page lands below the earlier
                    // ones. The server total drives the page count and the next-page command, and
                    // a missing total counts as zero. SelectMany over single-element arrays yields
                    // exactly one item view model per contract.
                    TotalNotificationsCount = notifications.TotalNumberOfRecords ?? 0;
                    Notifications.AddRange(notifications.CommunicationNotifications
                                                        .SelectMany(i => new[]
                                                                         {
                                                                             new CommunicationNotificationsItemViewModel(i)
                                                                         }));
                }

            // Runs on both paths, so a clear also hides the loading indicator and refreshes the
            // empty message.
            IsLoading(false);

            RaisePropertyChanged(() => Notifications);
            RaisePropertyChanged(() => EmptyNotificationsSectionMessage);
            RaisePropertyChanged(() => IsNoDataVisible);
            RaisePropertyChanged(() => IsGridVisible);
        }

        public override void OnLanguageChange(CultureInfo culture)
        {
            // Set before anything else so that none of the property notifications below can
            // trigger ApplyFilters.
            _languageChanging = true;
            base.OnLanguageChange(culture);
            // Setters only raise on a real change, so each date goes to null and back. Once both
            // are null, every comparison in ValidateDateFilters is false and all date errors are
            // removed. Restoring the values reruns validation, so any messages come from the
            // current resources.
            var startDate = StartDateFilter;
            StartDateFilter = null;
            StartDateFilter = startDate;
            var endDate = EndDateFilter;
            EndDateFilter = null;
            EndDateFilter = endDate;

            // Enum-backed lists are relocalized in place rather than rebuilt.
            EnumViewModel<CommunicationNotificationSendingPreference>.RefreshLocalization(NotificationTypeList);
            EnumViewModel<CommunicationNotificationMessageType>.RefreshLocalization(SentMessageList);
            EnumViewModel<CommunicationNotificationMessageMode>.RefreshLocalization(MessageModeList);
            // The user and status lists are dropped instead, so their getters rebuild them with
            // texts from the current resources, such as the "all users" entry and the internal
            // service user names. The matching filter is re-raised so bound selectors read it
            // again.
            _senderList = null;
            RaisePropertyChanged(() => SenderList);
            RaisePropertyChanged(() => SenderFilter);
            _inChargePersonList = null;
            RaisePropertyChanged(() => InChargePersonList);
            RaisePropertyChanged(() => InChargePersonFilter);

            _statusList = null;
            RaisePropertyChanged(() => StatusList);
            RaisePropertyChanged(() => StatusFilter);

            // Existing rows update their own texts; no new read is issued for a language change.
            foreach (var notification in Notifications)
            {
                notification.OnLanguageChange(culture);
            }
            RaisePropertyChanged(() => Notifications);
            _languageChanging = false;
        }

        /// <summary>
        ///     Returns whether the date filters have changed or not.
        /// </summary>
        public bool IsDateFiltersChanged()
        {
            // True before the first sent request, or when either date differs from the dates last
            // sent; the other filters are not compared.
            return CurrentReadCommunicationNotificationsCriteria == null
                   || CurrentReadCommunicationNotificationsCriteria.StartDate != StartDateFilter
                   || CurrentReadCommunicationNotificationsCriteria.EndDate != EndDateFilter;
        }

        /// <summary>
        ///     Filters notifications on all filters.
        /// </summary>
        public void ApplyFilters()
        {
            // Skipped during SetNotificationsData (Loading) and OnLanguageChange. Otherwise any
            // filter change discards the loaded pages and reads page one under the new criteria.
            if (!Loading && !_languageChanging)
            {
                ReadNotificationsCallback(null);
                ReadNotifications();
            }
        }

        #endregion

        #region Loading/Notification Display/No Data Display

        /// <summary>
        ///     Returns whether the view is in patient tab or not.
        /// </summary>
        public bool IsPatientDisplay
        {
            // Evaluated on every call, so it follows the active patient in the application
            // context.
            get { return ViewModelFactory.ApplicationContext.ActivePatient != null; }
        }

        /// <summary>
        ///     Returns whether the back-end service is enabled or not.
        /// </summary>
        public bool IsNotificationServiceEnabled
        {
            // Requires the third-party configuration plus at least one of the two services. When
            // false, no read is sent and the empty message says notification management is not
            // activated.
            get { return ViewModelFactory.ApplicationContext.HasPharmacyLinkPatientNetworkThirdPartyConfiguration() &&
                         (ViewModelFactory.ApplicationContext.IsOnDemandServiceActive(OnDemandService.PatientPortalPharmacyLink) || ViewModelFactory.ApplicationContext.IsVirtualVisitActive()); }
        }

        /// <summary>
        ///     Sets whether data are being loaded and refreshes the display properties.
        /// </summary>
        private void IsLoading(bool isLoading)
        {
            // The grid, no-data and message properties all depend on IsLoadingVisible, so they are
            // re-raised together to swap between the indicator, the grid and the empty message.
            IsLoadingVisible = isLoading;
            RaisePropertyChanged(() => Notifications);
            RaisePropertyChanged(() => EmptyNotificationsSectionMessage);
            RaisePropertyChanged(() => IsNoDataVisible);
            RaisePropertyChanged(() => IsGridVisible);
        }

        /// <summary>
        ///     Returns whether the loading message and the progress bar are ready to be displayed or not.
        /// </summary>
        public bool IsLoadingVisible
        {
            get { return _isLoadingVisible; }
            set
            {
                _isLoadingVisible = value;
                RaisePropertyChanged(() => IsLoadingVisible);
            }
        }

        /// <summary>
        ///     Returns the list of notifications' empty zone messages
        /// </summary>
        public string EmptyNotificationsSectionMessage
        {
            get
            {
                // Checks run in priority order: disabled service, then invalid dates, then no
                // rows. An empty string is returned when rows are shown or a load is in progress,
                // because IsNoDataVisible is false in both cases.
                if (!IsNotificationServiceEnabled)
                {
                    return Resources.CommunicationNotificationsViewModel.NotificationManagementNotActivated;
                }

                if (!AreDateFiltersValid)
                {
                    return Resources.CommunicationNotificationsViewModel.InvalidDateFilters;
                }

                return IsNoDataVisible ? Resources.CommunicationNotificationsViewModel.NoNotificationToDisplay : string.Empty;
            }
        }

        /// <summary>
        ///     Returns whether the "No Data" label should be displayed or not.
        /// </summary>
        public bool IsNoDataVisible
        {
            get
            {
                // Hidden while loading; otherwise shown whenever the service is off, there are no
                // rows, or the dates are invalid.
                return (!IsNotificationServiceEnabled || Notifications == null || !Notifications.Any() || !AreDateFiltersValid)
                       && !IsLoadingVisible;
            }
        }

        /// <summary>
        ///     Returns whether the notifications grid should be displayed or not.
        /// </summary>
        public bool IsGridVisible
        {
            // True only when rows exist and nothing is loading, so the grid is hidden during every
            // read, including next-page reads.
            get { return Notifications != null && Notifications.Any() && !IsLoadingVisible; }
        }

        #endregion

        #region Filters

        #region Date Filters

        /// <summary>
        ///     Gets or sets the start date filter.
        /// </summary>
        public DateTime? StartDateFilter
        {
            get { return _startDateFilter; }
            set
            {
                // Unlike the other filters, a date change does not call ApplyFilters and rereads
                // nothing on its own; IsDateFiltersChanged reports whether the dates differ from
                // the last request. Both dates are revalidated because each rule compares the two.
                if (_startDateFilter != value)
                {
                    _startDateFilter = value;
                    ValidateDateFilters();
                    RaisePropertyChanged(() => StartDateFilter);
                }
            }
        }

        /// <summary>
        ///     Gets or sets the end date filter.
        /// </summary>
        public DateTime? EndDateFilter
        {
            get { return _endDateFilter; }
            set
            {
                // Revalidation here also covers the start date, so moving the end after the start
                // clears the start error too.
                if (_endDateFilter != value)
                {
                    _endDateFilter = value;
                    ValidateDateFilters();
                    RaisePropertyChanged(() => EndDateFilter);
                }
            }
        }

        /// <summary>
        ///     Adds validation errors on the date filters if they are invalid.
        /// </summary>
        private void ValidateDateFilters()
        {
            // Lifted comparisons with a null date are false, so a missing date falls to the
            // RemoveError branch, and the future check takes precedence over the ordering check.
            // For example, a start after the end gives an ordering error on both properties, one
            // from each block.
            if (StartDateFilter > DateTime.Now)
            {
                AddError(PropertySupport.ExtractPropertyName(() => StartDateFilter), Resources.CommunicationNotificationsViewModel.FutureDateInvalid);
            }
            else if (StartDateFilter > EndDateFilter)
            {
                AddError(PropertySupport.ExtractPropertyName(() => StartDateFilter), Resources.CommunicationNotificationsViewModel.StartDateLaterThanEndDate);
            }
            else
            {
                RemoveError(PropertySupport.ExtractPropertyName(() => StartDateFilter));
            }
            
            if (EndDateFilter > DateTime.Now)
            {
                AddError(PropertySupport.ExtractPropertyName(() => EndDateFilter), Resources.CommunicationNotificationsViewModel.FutureDateInvalid);
            }
            else if (EndDateFilter < StartDateFilter)
            {
                AddError(PropertySupport.ExtractPropertyName(() => EndDateFilter), Resources.CommunicationNotificationsViewModel.EndDatePriorToStartDate);
            }
            else
            {
                RemoveError(PropertySupport.ExtractPropertyName(() => EndDateFilter));
            }
        }

        /// <summary>
        ///     Returns whether the date filters are valid or not.
        /// </summary>
        public bool AreDateFiltersValid
        {
            // Only presence and order are checked here, and equal dates pass; the future-date
            // errors from ValidateDateFilters do not stop a read.
            get { return StartDateFilter != null && EndDateFilter != null
                         && StartDateFilter.Value <= EndDateFilter.Value; }
        }

        #endregion

        #region Patient Filter

        /// <summary>
        /// Returns autocompletebox viewmodel, used to search for patient name
        /// </summary>
        public IPatientSearchAutoCompleteBoxViewModel PatientSearchAutoCompleteBoxViewModel { get; private set; }

        /// <summary>
        ///     Handles an event triggered when a search result has been chosen in the Patient AutoCompleteBox
        /// </summary>
        private void OnPatientSearchResultChosen(object sender, SearchResultChosenEventArgs e)
        {
            // Ignores an empty choice and any result that is not a patient, leaving the current
            // filter unchanged.
            if (e.Choice == null || e.Choice.Value == null)
            {
                return;
            }

            if (e.Choice.Value is PatientSearchResultDataContract)
            {
                PatientFilter = e.Choice.Value as PatientSearchResultDataContract;
            }
        }

        /// <summary>
        /// event triggered when the patient search string change
        /// </summary>
        private void OnPatientSearchStringChanging(object sender, SearchStringChangedEventArgs searchStringChangedEventArgs)
        {
            // Any edit to the search text drops the selected patient, which through the setter
            // reloads without a patient criterion.
            if (PatientFilter != null)
            {
                PatientFilter = null;
            }
        }

        /// <summary>
        ///     Gets or sets the Patient filter.
        /// </summary>
        public PatientSearchResultDataContract PatientFilter
        {
            get { return _patientFilter; }
            set
            {
                // Only a different value updates the box text and rereads, so assigning the value
                // already held has no effect.
                if (_patientFilter != value)
                {
                    _patientFilter = value;
                    RaisePropertyChanged(() => PatientFilter);
                    RefreshPatientSearchString();
                    ApplyFilters();
                }
            }
        }

        /// <summary>
        ///     Displays the selected Patient number in the Patient AutoCompleteBox.
        /// </summary>
        private void RefreshPatientSearchString()
        {
            if (PatientFilter == null)
            {
                PatientSearchAutoCompleteBoxViewModel.SetSearchStringValue(string.Empty);
            }
            else
            {
                // Shows "first last" in the box and passes the patient's unique id along with the
                // text.
                PatientSearchAutoCompleteBoxViewModel.SetSearchStringValue(string.Format("{0} {1}", PatientFilter.FirstName, PatientFilter.LastName), false, false, PatientFilter.UniqueId);
            }
        }

        #endregion

        #region Notification Type Filter

        public ObservableConcurrentCollection<EnumViewModel<CommunicationNotificationSendingPreference>> NotificationTypeList
        {
            get
            {
                // Built once on first access; NoNotification and Unknown are left out, so every
                // other sending preference, including All, is offered.
                return _notificationTypeList ?? (_notificationTypeList =
                                                 new ObservableConcurrentCollection<EnumViewModel<CommunicationNotificationSendingPreference>>(
                                                     EnumViewModel<CommunicationNotificationSendingPreference>.GetItems().Where(sp => sp.Value != CommunicationNotificationSendingPreference.NoNotification && sp.Value != CommunicationNotificationSendingPreference.Unknown)));
            }
        }

        /// <summary>
        ///     Gets or sets the NotificationType filter.
        /// </summary>
        public CommunicationNotificationSendingPreference NotificationTypeFilter
        {
            get { return _notificationTypeFilter; }
            set
            {
                if (_notificationTypeFilter != value)
                {
                    _notificationTypeFilter = value;
                    RaisePropertyChanged(() => NotificationTypeFilter);
                    ApplyFilters();
                }
            }
        }

        #endregion

        #region In-Charge Filter

        /// <summary>
        /// Builds the choices for both user filters; the result is cached by each list's getter
        /// until OnLanguageChange drops it.
        /// </summary>
        private IEnumerable<ApplicationUserDataContract> GetAllCurrentTenantUsers(bool includeSystemUser = false)
        {
            // The first entry is a placeholder with Guid.Empty and the localized "all users" text,
            // which is exactly what a Guid.Empty filter selects.
            var lstUsers = new List<ApplicationUserDataContract>
                           {
                               new ApplicationUserDataContract
                               {
                                   UniqueId = Guid.Empty,
                                   FirstName = Resources.CommunicationNotificationsViewModel.AllUsers
                               }
                           };

            // For the sender list only, the controller's internal service user is placed right
            // after the placeholder, with localized names written onto the returned object.
            if (includeSystemUser)
            {
                var internalServiceUser = CommunicationNotificationsController.GetInternalServiceUser();
                internalServiceUser.FirstName = Resources.CommunicationNotificationsViewModel.InternalServiceUserFirstName;
                internalServiceUser.LastName = Resources.CommunicationNotificationsViewModel.InternalServiceUserLastName;
                lstUsers.Add(internalServiceUser);
            }

            // Tenant users follow in the order the application context returns them.
            lstUsers.AddRange(ViewModelFactory.ApplicationContext.GetAllCurrentTenantUsers());

            return lstUsers;
        }

        /// <summary>
        ///     Gets the list of persons in charge.
        /// </summary>
        public ObservableConcurrentCollection<ApplicationUserDataContract> InChargePersonList
        {
            get
            {
                // The full list is fetched once and cached; OnLanguageChange sets the field to
                // null to force a rebuild.
                if (_inChargePersonList == null)
                {
                    _inChargePersonList = new ObservableConcurrentCollection<ApplicationUserDataContract>(GetAllCurrentTenantUsers());
                }

                // Each get returns a new filtered copy, so raising this property is enough to
                // refresh the choices; deactivated users are hidden unless
                // IsInactiveInChargePersonIncluded is on.
                return new ObservableConcurrentCollection<ApplicationUserDataContract>(_inChargePersonList.Where(i => IsInactiveInChargePersonIncluded || !i.IsDeactivated));
            }
        }

        /// <summary>
        ///     Gets or sets the InChargePerson filter.
        /// </summary>
        public Guid InChargePersonFilter
        {
            get { return _inChargePersonFilter; }
            set
            {
                if (_inChargePersonFilter != value)
                {
                    _inChargePersonFilter = value;
                    RaisePropertyChanged(() => InChargePersonFilter);
                    ApplyFilters();
                }
            }
        }

        /// <summary>
        ///     Gets or sets whether inactive Person in charges should be included in the list or not.
        /// </summary>
        public bool IsInactiveInChargePersonIncluded
        {
            get { return _isInactiveInChargePersonIncluded; }
            set
            {
                if (_isInactiveInChargePersonIncluded != value)
                {
                    _isInactiveInChargePersonIncluded = value;
                    RaisePropertyChanged(() => IsInactiveInChargePersonIncluded);
                    // Only the offered choices change; no read is issued.
                    RaisePropertyChanged(() => InChargePersonList);
                }
            }
        }

        #endregion

        #region SentMessage Filter

        public ObservableConcurrentCollection<EnumViewModel<CommunicationNotificationMessageType>> SentMessageList
        {
            get
            {
                // Unknown is excluded. All sorts first through the 0/1 key, and the rest are
                // ordered alphabetically by their text at build time.
                return _sentMessageList ??
                       (_sentMessageList = new ObservableConcurrentCollection<EnumViewModel<CommunicationNotificationMessageType>>(
                           EnumViewModel<CommunicationNotificationMessageType>.GetItems()
                                                                              .Where(i => i.Value != CommunicationNotificationMessageType.Unknown)
                                                                              .OrderBy(i => i.Value == CommunicationNotificationMessageType.All ? 0 : 1)
                                                                              .ThenBy(i => i.Text)));
            }
        }

        /// <summary>
        ///     Gets or sets the SentMessage filter.
        /// </summary>
        public CommunicationNotificationMessageType SentMessageFilter
        {
            get { return _sentMessageFilter; }
            set
            {
                if (_sentMessageFilter != value)
                {
                    _sentMessageFilter = value;
                    RaisePropertyChanged(() => SentMessageFilter);
                    ApplyFilters();
                }
            }
        }

        #endregion

        #region Sender Filter

        public ObservableConcurrentCollection<ApplicationUserDataContract> SenderList
        {
            get
            {
                if (_senderList == null)
                {
                    _senderList = new ObservableConcurrentCollection<ApplicationUserDataContract>(GetAllCurrentTenantUsers(true));
                }

                // Same caching and filtering as InChargePersonList, but the base list also
                // contains the internal service user.
                return new ObservableConcurrentCollection<ApplicationUserDataContract>(_senderList.Where(i => IsInactiveSenderIncluded || !i.IsDeactivated));
            }
        }

        /// <summary>
        ///     Gets or sets the Sender filter.
        /// </summary>
        public Guid SenderFilter
        {
            get { return _senderFilter; }
            set
            {
                if (_senderFilter != value)
                {
                    _senderFilter = value;
                    RaisePropertyChanged(() => SenderFilter);
                    ApplyFilters();
                }
            }
        }

        /// <summary>
        ///     Gets or sets whether inactive senders should be included in the list or not.
        /// </summary>
        public bool IsInactiveSenderIncluded
        {
            get { return _isInactiveSenderIncluded; }
            set
            {
                if (_isInactiveSenderIncluded != value)
                {
                    _isInactiveSenderIncluded = value;
                    RaisePropertyChanged(() => IsInactiveSenderIncluded);
                    // Only the offered choices change; no read is issued.
                    RaisePropertyChanged(() => SenderList);
                }
            }
        }

        #endregion

        #region MessageMode Filter

        public ObservableConcurrentCollection<EnumViewModel<CommunicationNotificationMessageMode>> MessageModeList
        {
            get
            {
                // Every enum value is offered, with no filtering or sorting.
                return _messageModeList ??
                       (_messageModeList = new ObservableConcurrentCollection<EnumViewModel<CommunicationNotificationMessageMode>>(EnumViewModel<CommunicationNotificationMessageMode>.GetItems()));
            }
        }

        /// <summary>
        ///     Gets or sets the MessageMode filter.
        /// </summary>
        public CommunicationNotificationMessageMode MessageModeFilter
        {
            get { return _messageModeFilter; }
            set
            {
                if (_messageModeFilter != value)
                {
                    _messageModeFilter = value;
                    RaisePropertyChanged(() => MessageModeFilter);
                    ApplyFilters();
                }
            }
        }

        #endregion

        #region Status Filter

        public ObservableConcurrentCollection<EnumViewModel<CommunicationNotificationStatus>> StatusList
        {
            get
            {
                // Only statuses marked with the CommunicationNotificationStatusFiltered attribute
                // are offered, in the order of OrderedCommunicationNotificationStatus.OrderedList
                // rather than enum or text order.
                return _statusList ??
                       (_statusList =
                        new ObservableConcurrentCollection<EnumViewModel<CommunicationNotificationStatus>>(EnumViewModel<CommunicationNotificationStatus>.GetItems(null, i => EnumHelper.AttributeIsDefined<CommunicationNotificationStatusFiltered>(i))
                                                                                                                                                        .OrderBy(m => OrderedCommunicationNotificationStatus.OrderedList.IndexOf(m.Value))));
            }
        }

        /// <summary>
        ///     Gets or sets the Status filter.
        /// </summary>
        public CommunicationNotificationStatus StatusFilter
        {
            get { return _statusFilter; }
            set
            {
                if (_statusFilter != value)
                {
                    _statusFilter = value;
                    RaisePropertyChanged(() => StatusFilter);
                    ApplyFilters();
                }
            }
        }

        #endregion

        #endregion

        #region Paging

        /// <summary>
        ///     Gets or sets the total number of notifications matching the filters.
        /// </summary>
        public int TotalNotificationsCount
        {
            get => _totalNotificationsCount;
            set
            {
                // Raises even when the value is unchanged, because the page count, the displayed
                // page index and the next-page command all derive from this total.
                _totalNotificationsCount = value;

                RaisePropertyChanged(() => TotalNotificationsCount);
                // TotalPageCount is a ceiling of the total over 30: 61 records give 2 + 1 = 3
                // pages, 60 give 2, and 0 give 0.
                RaisePropertyChanged(() => TotalPageCount);
                RaisePropertyChanged(() => CurrentPageIndex);

                // The command is enabled while the one-based page is below the page count. With 61
                // records (3 pages), it is enabled after pages 1 and 2 and disabled once page 3
                // (zero-based index 2) has been requested.
                LoadNextNotificationsCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        ///     Gets the total number of pages in the grid.
        /// </summary>
        public int TotalPageCount => _totalNotificationsCount / NotificationsPageSize + (_totalNotificationsCount % NotificationsPageSize > 0 ? 1 : 0);

        /// <summary>
        ///     Gets or sets the current page index displayed on the screen.
        ///     In database, index starts at 0, but on the screen, we want it to start at 1
        /// </summary>
        public int CurrentPageIndex
        {
            // The getter is one-based and the setter zero-based. Setting 0 reads back as 1 when
            // records exist and as 0 when the total is 0, so code that advances pages must use
            // _currentPageIndex, not this getter.
            get => _totalNotificationsCount <= 0 ? 0 : _currentPageIndex+1;
            set
            {
                _currentPageIndex = value;
                RaisePropertyChanged(() => CurrentPageIndex);
            }
        }

        /// <summary>
        ///     The LoadNextNotifications command.
        ///     Executes <see cref="LoadNextNotificationsCommandExecute" /> method.
        /// </summary>
        public DelegateCommand LoadNextNotificationsCommand { get; private set; }

        /// <summary>
        ///     Executes the LoadNextNotifications command.
        /// </summary>
        private void LoadNextNotificationsCommandExecute()
        {
            // Advances the zero-based index and reads without clearing, so the new page is
            // appended; the total in the reply then requeries the command.
            CurrentPageIndex = _currentPageIndex + 1;
            ReadNotifications();
        }

        /// <summary>
        ///     Checks whether the LoadNextNotifications command can be executed or not.
        ///     <returns><value>True</value> when the command can be executed; otherwise, <value>false</value>.</returns>
        /// </summary>
        private bool LoadNextNotificationsCommandCanExecute() => _totalNotificationsCount > 0 && CurrentPageIndex < TotalPageCount;

        #endregion
    }
}
