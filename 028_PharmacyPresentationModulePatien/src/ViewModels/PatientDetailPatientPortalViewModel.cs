/*
 * Shows a patient's portal either as an embedded browser page or as a grid of past task items,
 * never both at once. SetPatientDetailPatientPortalData stores the external patient and profiles,
 * empties the grid, and starts a task search when the history view applies.
 * FocusPatientDetailPatientPortal builds the browser address only when NeedToRefreshBrowser is
 * set. That flag is set by a patient change, a selection event or a language change, and the
 * address is built only after the controller supplies an authorization token. The browser reports
 * back through OnBrowserLoaded and OnBrowserFailed, which update the loading flags or write a
 * trace. Controllers and the logger are resolved lazily from injected factories.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Data;
using Infrastructure.Client.Security;
using Infrastructure.Common;
using Infrastructure.Common.Exception;
using Infrastructure.Common.Helper;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.TorsaTro;
using Pharmacy.DataContract.TaskItem;
using Pharmacy.Presentation.Common;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    [TypeConverter(typeof(ViewModelConverter<PatientDetailPatientPortalViewModel, IPatientDetailPatientPortalViewModel>))]
    public class PatientDetailPatientPortalViewModel : GridViewModelNoEditor<IPatientPortalHistoryGridViewItemModel, TaskItemDataContract>, IPatientDetailPatientPortalViewModel
    {
        /// <summary>
        /// Each factory is wrapped in Lazy, so the controller or logger is created on first use
        /// rather than at construction, and each factory runs at most once.
        /// </summary>
        private readonly Lazy<ITorsaTroController> _torsaTroController;
        private readonly Lazy<ITaskItemController> _taskItemController;
        private readonly Lazy<IApplicationLogger> _applicationLogger;

        /// <summary>
        /// Both flags go to false whenever the patient changes. FocusPatientDetailPatientPortal
        /// sets loading to true, and OnBrowserLoaded swaps the two flags.
        /// </summary>
        private bool _isBrowserLoaded;
        private bool _isBrowserLoading;
        private ExternalPatientDataContract _patientTorsaTro;
        private PharmacyLinkProfilesDataContract _pharmacyLinkProfiles;
        /// <summary>
        /// Holds AboutBlank right after a patient change, then a portal address with a bearer
        /// header once RefreshBrowser runs.
        /// </summary>
        private WebAddress _webAddress;
        /// <summary>
        /// Created on first read of ItemCollection over the Binding collection, then reused.
        /// </summary>
        private ListCollectionView _itemCollection;

        /// <summary>
        /// Raised on every WebAddress assignment, before the property change notification goes out.
        /// </summary>
        public event Action<IPatientDetailPatientPortalViewModel> ValidateWebView;

        public PatientDetailPatientPortalViewModel(Func<ITorsaTroController> torsaTroController, Func<ITaskItemController> taskItemController, Func<IApplicationLogger> applicationLogger)
            : base(typeof(PatientDetailPatientPortalViewModel).Name)
        {
            _torsaTroController = new Lazy<ITorsaTroController>(torsaTroController);
            _taskItemController = new Lazy<ITaskItemController>(taskItemController);
            _applicationLogger = new Lazy<IApplicationLogger>(applicationLogger);

            // A selection change only marks the page stale; the reload happens the next time
            // FocusPatientDetailPatientPortal runs.
            this.EventManager.Subscribe<PatientSelectionChangedEvent>(OnPatientSelectionChanged);
        }

        private void OnPatientSelectionChanged(PatientSelectionChangedEvent e)
        {
            NeedToRefreshBrowser = true;
        }

        protected ITorsaTroController TorsaTroController
        {
            get { return _torsaTroController.Value; }
        }

        protected ITaskItemController TaskItemController
        {
            get { return _taskItemController.Value; }
        }

        private IApplicationLogger ApplicationLogger
        {
            get { return _applicationLogger.Value; }
        }

        private string PatientPortalUrl
        {
            // Read from configuration on every access; an empty value hides the browser.
            get { return ViewModelFactory.ApplicationContext.GetConfiguration<string>(ConfigurationProperty.TorsaTroManagerPortalUrl); }
        }

        public bool IsPatientPortalVisible
        {
            get { return IsPatientPortalBrowserVisible || IsPatientPortalHistoryVisible; }
        }

        public bool IsPatientPortalBrowserVisible
        {
            // The browser needs a patient with a non-empty key, an active TorsaTroManager
            // service and a configured portal URL; if any is missing, the history view may be used
            // instead.
            get { return CurrentPatientTorsaTro != null && !string.IsNullOrEmpty(CurrentPatientTorsaTro.PatientKey) && ViewModelFactory.ApplicationContext.IsOnDemandServiceActive(OnDemandService.TorsaTro) && !string.IsNullOrEmpty(PatientPortalUrl); }
        }

        private bool ShouldLoadPharmacyLinkHistory
        {
            // Because it requires the browser to be hidden, history and browser views are mutually
            // exclusive.
            get { return !IsPatientPortalBrowserVisible && ViewModelFactory.ApplicationContext.IsOnDemandServiceActive(OnDemandService.PatientPortalPharmacyLink); }
        }

        public bool IsPatientPortalHistoryVisible
        {
            get
            {
                // With the browser visible this is false whatever Binding holds; otherwise it is
                // true only when the service is active and Binding has at least one row.
                if (ShouldLoadPharmacyLinkHistory)
                {
                    var dataContracts = Binding;
                    if (dataContracts == null)
                    {
                        return false;
                    }

                    return dataContracts.Any();
                }

                return false;
            }
        }

        public void OnBrowserLoaded()
        {
            // A load of the blank page, which is set on every patient change, is not treated as
            // loaded, so the loading state holds until the portal page itself finishes.
            if (WebAddress?.Address != WebAddress.AboutBlank.Address)
            {
                IsBrowserLoading = false;
                IsBrowserLoaded = true;
            }
        }

        public void OnBrowserFailed(string errorCode, string errorMessage)
        {
            // Failures with no error code, and those coded "Canceled" in any casing, are not
            // traced.
            if (!string.IsNullOrEmpty(errorCode) && !errorCode.Equals("Canceled", StringComparison.OrdinalIgnoreCase))
            {
                ApplicationLogger.LogTrace(string.Format("Cannot load TorsaTro web page. ErrorCode = {0} / ErrorMessage = {1}", errorCode, errorMessage),
                    ErrorCode.TorsaTroCannotLoadWebPage, ViewModelFactory.UserContextManager.Current);
            }
        }

        /// <summary>
        /// Cleared in FocusPatientDetailPatientPortal before authorization is requested, so each
        /// stale state triggers at most one reload.
        /// </summary>
        private bool NeedToRefreshBrowser { get; set; }

        public bool IsBrowserLoaded
        {
            get
            {
                return _isBrowserLoaded;
            }
            set
            {
                // Skipping equal values avoids raising a change notification when nothing changed.
                if (_isBrowserLoaded == value)
                {
                    return;
                }

                _isBrowserLoaded = value;
                RaisePropertyChanged(() => IsBrowserLoaded);
            }
        }

        public bool IsBrowserLoading
        {
            get
            {
                return _isBrowserLoading;
            }
            set
            {
                if (_isBrowserLoading == value)
                {
                    return;
                }

                _isBrowserLoading = value;
                RaisePropertyChanged(() => IsBrowserLoading);
            }
        }

        private ExternalPatientDataContract CurrentPatientTorsaTro
        {
            get { return _patientTorsaTro; }
            set
            {
                // Keys are compared ignoring case, so assigning "AB12" over "ab12" keeps the
                // loaded page. A real change resets the address to blank, marks the browser stale
                // and clears both loading flags.
                if (!IsSamePatient(_patientTorsaTro, value))
                {
                    _patientTorsaTro = value;
                    WebAddress = WebAddress.AboutBlank;
                    NeedToRefreshBrowser = true;
                    IsBrowserLoaded = false;
                    IsBrowserLoading = false;

                    RaisePropertyChanged(() => IsPatientPortalVisible);
                    RaisePropertyChanged(() => IsPatientPortalBrowserVisible);
                    RaisePropertyChanged(() => IsPatientPortalHistoryVisible);
                }
            }
        }

        private PharmacyLinkProfilesDataContract CurrentPharmacyLinkProfiles
        {
            get { return _pharmacyLinkProfiles; }
            set
            {
                // There is no equality check here, so every assignment re-raises the three
                // visibility properties.
                _pharmacyLinkProfiles = value;

                RaisePropertyChanged(() => IsPatientPortalVisible);
                RaisePropertyChanged(() => IsPatientPortalBrowserVisible);
                RaisePropertyChanged(() => IsPatientPortalHistoryVisible);
            }
        }

        public WebAddress WebAddress
        {
            get { return _webAddress; }
            private set
            {
                _webAddress = value;
                if (ValidateWebView != null)
                {
                    ValidateWebView.Invoke(this);
                }
                RaisePropertyChanged(() => WebAddress);
            }
        }

        public ListCollectionView ItemCollection
        {
            get
            {
                if (_itemCollection == null)
                {
                    _itemCollection = new ListCollectionView(Binding);
                }

                // Sorting and grouping are reapplied on every read: newest CompletionDateTime
                // first, grouped by CompletionDate, then by WorkOrderGroup.
                _itemCollection.SortDescriptions.Clear();
                _itemCollection.SortDescriptions.Add(new SortDescription("CompletionDateTime", ListSortDirection.Descending));

                _itemCollection.GroupDescriptions.Clear();
                _itemCollection.GroupDescriptions.Add(new PropertyGroupDescription("CompletionDate"));
                _itemCollection.GroupDescriptions.Add(new PropertyGroupDescription("WorkOrderGroup"));

                return _itemCollection;
            }
        }

        private static bool IsSamePatient(ExternalPatientDataContract p1, ExternalPatientDataContract p2)
        {
            // Two nulls count as the same patient and one null counts as different, so going from
            // no patient to a patient triggers the reset in the setter.
            if (p1 != null && p2 != null)
            {
                return string.Compare(p1.PatientKey, p2.PatientKey, StringComparison.OrdinalIgnoreCase) == 0;
            }
            return p1 == null && p2 == null;
        }

        public void FocusPatientDetailPatientPortal()
        {
            // The flag is cleared before the asynchronous authorization call, so a second focus
            // during that call does not start another fetch.
            if (IsPatientPortalBrowserVisible && NeedToRefreshBrowser)
            {
                NeedToRefreshBrowser = false;
                if (CurrentPatientTorsaTro != null && !string.IsNullOrEmpty(CurrentPatientTorsaTro.PatientKey))
                {
                    IsBrowserLoading = true;
                    // RefreshBrowser receives the authorization. IsBrowserLoading stays true until
                    // OnBrowserLoaded sees a non-blank address.
                    TorsaTroController.RunWithAuthorization(RefreshBrowser);
                }
            }

            // History is searched again on every focus while its conditions hold, independent of
            // the browser flag.
            if (ShouldLoadPharmacyLinkHistory)
            {
                LoadPharmacyLinkHistoryForPatient();
            }
        }


        private void LoadPharmacyLinkHistoryForPatient()
        {
            var uniqueId = ViewModelFactory.ApplicationContext.ActivePatient?.UniqueId;
            // Without an active patient nothing is queried, and the grid keeps its current rows.
            if (uniqueId == null)
            {
                return;
            }

            // The view is marked busy until the callback restores Active and Loading.
            Active = false;
            Loading = true;

            var searchTasksRequest = new SearchPharmacyLinkTasksRequestDataContract(SearchPharmacyLinkTasksQueryType.TaskItemPatient)
            {
                Types = Infrastructure.DataContract.Enum.TaskItemTypeExtensions.GetPatientPortalHistoryTaskItemTypes(),
                Statuses = new List<TaskItemStatus> { TaskItemStatus.Completed, TaskItemStatus.NotExecuted },
                PatientUniqueIds = new List<Guid> { uniqueId.Value },
                LoadWorkOrderInfos = true,
                LoadAttachedImages = true,
                LoadFileInfos = true,
                LoadUserNames = true,
            };
            TaskItemController.SearchPharmacyLinkTasks(searchTasksRequest, LoadPharmacyLinkHistoryForPatientCallback);
        }

        private void LoadPharmacyLinkHistoryForPatientCallback(TaskItemCollectionDataContract taskItems)
        {
            // A null result leaves the grid untouched, but Active and Loading are still restored
            // below so the view does not stay busy.
            if (taskItems != null)
            {
                ClearDirtyFlags();
                // Items are kept when they have no WorkOrderSource or come from PharmacistAddition
                // or PharmacyLinkPatientPortal; all others are dropped. The CompletionDate
                // ordering is later overridden for display by the CompletionDateTime sort in
                // ItemCollection.
                AssignCollection(taskItems
                    .Where(ti => !ti.WorkOrderSource.HasValue || ti.WorkOrderSource == WorkOrderSource.PharmacistAddition || ti.WorkOrderSource == WorkOrderSource.PharmacyLinkPatientPortal)
                    .OrderByDescending(cl => cl.CompletionDate)
                    .ToArray(), false);

                RaisePropertyChanged(() => ItemCollection);
                RaisePropertyChanged(() => IsPatientPortalVisible);
                RaisePropertyChanged(() => IsPatientPortalBrowserVisible);
                RaisePropertyChanged(() => IsPatientPortalHistoryVisible);
            }

            Active = true;
            Loading = false;
        }

        public void SetPatientDetailPatientPortalData(ExternalPatientDataContract externalPatientTorsaTro, PharmacyLinkProfilesDataContract pharmacyLinkProfiles)
        {
            Active = false;
            Loading = true;

            // The patient is assigned before the grid is emptied, so visibility is recomputed for
            // the new patient and no rows from the previous patient remain while the search runs.
            ClearDirtyFlags();
            CurrentPatientTorsaTro = externalPatientTorsaTro;
            CurrentPharmacyLinkProfiles = pharmacyLinkProfiles;
            AssignCollection(Array.Empty<TaskItemDataContract>(), false);

            RaisePropertyChanged(() => ItemCollection);
            RaisePropertyChanged(() => IsPatientPortalVisible);
            RaisePropertyChanged(() => IsPatientPortalBrowserVisible);
            RaisePropertyChanged(() => IsPatientPortalHistoryVisible);

            Active = true;
            Loading = false;

            // This runs after Active is restored; the search marks the view busy again until its
            // callback.
            if (ShouldLoadPharmacyLinkHistory)
            {
                LoadPharmacyLinkHistoryForPatient();
            }
        }

        private void RefreshBrowser(TorsaTroAuthorizationDataContract torsaTroAuthorization)
        {
            // Any culture name beginning with "fr" selects "fr", so "fr-CA" gives "fr", while
            // "en-US" or "de-DE" gives "en".
            var culture = ViewModelFactory.ApplicationContext.ActiveCultureName.StartsWith("fr", StringComparison.OrdinalIgnoreCase) ? "fr" : "en";
            // The address joins the configured portal URL, fixed path segments, the culture and
            // the patient key. The token travels as a Bearer authorization header.
            WebAddress = new WebAddress
            {
                Address = EoWebBrowserExtension.Combine(PatientPortalUrl, "Cyvivex", culture, "Patient", "Details", CurrentPatientTorsaTro.PatientKey),
                AuthorizationHeader = new AuthorizationHeader(AuthorizationHeader.AuthorizationType.Bearer, torsaTroAuthorization.Authorization)
            };
        }

        public override void OnLanguageChange(CultureInfo culture)
        {
            // With no active patient the language change is ignored entirely.
            if (ViewModelFactory.ApplicationContext.ActivePatient == null)
            {
                return;
            }

            // Only a page that has already loaded is reloaded in the new language;
            // FocusPatientDetailPatientPortal still checks that the browser is visible.
            if (IsBrowserLoaded)
            {
                NeedToRefreshBrowser = true;
                FocusPatientDetailPatientPortal();
            }

            // Each history row is told to refresh its data model after the culture change.
            if (ItemCollection != null)
            {
                foreach (var historyItem in ItemCollection)
                {
                    (historyItem as PatientPortalHistoryGridViewItemModel).RefreshDataModel();
                }
            }
        }

        /// <summary>
        /// Both navigation overrides throw for every request type; in the code shown, data reaches
        /// this view model through SetPatientDetailPatientPortalData and
        /// FocusPatientDetailPatientPortal.
        /// </summary>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }
    }
}
