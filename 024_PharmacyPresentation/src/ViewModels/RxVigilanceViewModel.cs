/*
 * Loads pages from a remote vigilance web site into an embedded browser view model and turns that
 * browser's print requests into counselling-sheet responses for the caller. Each Load method asks
 * the application context for a session key, builds a WebAddress that is sent as post data, and
 * assigns it to the browser. Each also arms a retry action on the error view model and, when an
 * address is built, replaces OnSesionExpired so an expired session reloads that same page. Browser
 * events come back through the handlers attached in the BrowserViewModel setter: document changes
 * detect embedded PDFs or session errors, timeouts and navigation errors raise HasLoadError, and
 * print polls the page with scripts before extracting schedule data. MonographType, set by the
 * monograph and leaflet loaders, is the shared state that decides which scripts OnPrint and
 * ExtractPrintData run.
 */
using EO.Extensions;
using EO.Wpf;
using Infrastructure.DataContract.Enum;
using Infrastructure.Workflow.Client.Interface.Prescription;
using Unity;
using Pharmacy.Common.Helper;
using Pharmacy.DataContract.DUR;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Vigilance;
using Pharmacy.DataContract.Vigilance.Enum;
using Pharmacy.Presentation.Common;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.Views.Interface;
using Pharmacy.Presentation.ViewModels;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.Workflow;
using Ixbenia.Data.Util;
using System;
using System.Configuration;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using LocalizationResource = Pharmacy.Presentation.ViewModel.Resources.RxVigilanceViewModel;
using Infrastructure.Common.Helpers;
using Action = System.Action;
using Infrastructure.Proxy;
using Infrastructure.DataContract.Interface;
using ConfigurationProperty = Infrastructure.DataContract.Enum.ConfigurationProperty;

namespace Pharmacy.Presentation.ViewModels
{
    /// <summary>
    /// Represents ViewModel for the Rx Vigilance window.
    /// </summary>
    public class RxVigilanceViewModel : ContainerViewModel, IRxVigilanceViewModel, IWebViewModel
    {
        #region Properties

        /// <summary>
        /// Delay in milliseconds to prevent homepage to be reloaded too frequently
        /// </summary>
        private DateTime? _lastHomePageReload;
        /// <summary>
        /// Minimum gap, in milliseconds, between two home-page reloads done by the initial
        /// session-expired handler; _lastHomePageReload holds when the previous such reload was
        /// handled and stays null until the first one. The same value is also the default browser
        /// timeout in the BrowserViewModel setter when no VigilanceTimeOut app setting exists.
        /// </summary>
        private const int HomePageReloadDelay = 5000;

        /// <summary>
        /// Error panel model shared by all loaders: each Load method rewrites its LastAction,
        /// ShowContinue and Message, so the panel's retry repeats whichever load last armed it. Its
        /// CloseEvent is forwarded to this class's CloseEvent.
        /// </summary>
        private readonly VigilanceErrorViewModel _vigilanceError = new VigilanceErrorViewModel();

        /// <summary>
        /// Gets or sets the pop out vigilance session expired.
        /// </summary>
        public Action OnSesionExpired { get; set; }

        /// <summary>
        /// When set, receives the fully URL-decoded post data of every address built by the three
        /// Get...UrlWithNewSessionKey methods; when null the built URL is not split or decoded at
        /// all.
        /// </summary>
        public Action<string> AddIntrantMessage { get; set; }

        /// <summary>
        /// Sink for step-by-step trace messages; messages raised by the browser view model are
        /// forwarded here through OnAddActivityMessage. Every call uses a null-conditional invoke,
        /// so leaving it unset just drops the messages.
        /// </summary>
        public Action<string> AddActivityMessage { get; set; }

        /// <summary>
        /// Wrapped in Lazy so the print sheet proxy is only created the first time
        /// PrintSheetWorkflowProxy is read.
        /// </summary>
        private readonly Lazy<IPrintSheetWorkflowProxy> _printSheetWorkflowProxyFactory;

        /// <summary>
        /// Gets the service proxy.
        /// </summary>
        protected IPrintSheetWorkflowProxy PrintSheetWorkflowProxy => _printSheetWorkflowProxyFactory.Value;

        /// <summary>
        /// Unlike the other lazies, this one is forced during construction, because
        /// InitializeBrowser reads CurrentMasterWorkflowDataContext from it to decide CanPrint.
        /// </summary>
        private readonly Lazy<IWorkflowClientController> _workflowClientControllerFactory;

        /// <summary>
        /// Gets an instance of the WorkflowClientController.
        /// </summary>
        protected IWorkflowClientController WorkflowClientController => _workflowClientControllerFactory.Value;

        public VigilanceErrorViewModel VigilanceError => _vigilanceError;

        /// <summary>
        /// Set to Product or Patient by the matching Load method and left unchanged by
        /// LoadHomePage, so after a home-page load it keeps the previous page's value. OnPrint
        /// chooses its readiness scripts from it and ExtractPrintData returns early for Product.
        /// </summary>
        private MonographType MonographType { get; set; }

        #endregion

        /// <summary>
        /// Returns true if the browser is currently navigating
        /// </summary>
        public bool IsNavigating => _browserViewModel != null && _browserViewModel.IsLoading;

        /// <summary>
        /// Backing field for BrowserViewModel; IsNavigating treats a null value as not navigating.
        /// </summary>
        private IBrowserViewModel _browserViewModel;

        #region Constructors

        /// <summary>
        /// Instantiate a new instance of the <see cref="RxVigilanceViewModel" /> class.
        /// </summary>
        /// <param name="controllerFactory">Controller factory.</param>
        /// <param name="printSheetWorkflowProxyFactory">Print sheet proxy</param>
        /// <param name="browserViewModelFactory">BrowserViewModel factory</param>
        [InjectionConstructor]
        public RxVigilanceViewModel(Func<IProfessionalServiceSimpleClient> controllerFactory, Func<IWorkflowClientController> workflowClientControllerFactory, Func<IPrintSheetWorkflowProxy> printSheetWorkflowProxyFactory, Func<IBrowserViewModel> browserViewModelFactory)
            : this(controllerFactory, workflowClientControllerFactory, printSheetWorkflowProxyFactory, browserViewModelFactory())
        {
        }

        /// <summary>
        /// Instantiate a new instance of the <see cref="RxVigilanceViewModel" /> class.
        /// </summary>
        /// <param name="controllerFactory">Controller factory.</param>
        /// <param name="workflowClientControllerFactory">Controller factory.</param>
        /// <param name="printSheetWorkflowProxyFactory">Print sheet proxy</param>
        /// <param name="browserViewModel">BrowserViewModel instance</param>
        public RxVigilanceViewModel(Func<IProfessionalServiceSimpleClient> controllerFactory, Func<IWorkflowClientController> workflowClientControllerFactory, Func<IPrintSheetWorkflowProxy> printSheetWorkflowProxyFactory, IBrowserViewModel browserViewModel)
            : base(typeof(RxVigilanceViewModel).Name)
        {
            // Closing the error panel now raises this view model's CloseEvent;
            // DisposeAdditionalComponents removes this handler again.
            VigilanceError.CloseEvent += OnCloseVigilanceError;
            // Assigning through the property, not the field, attaches all browser event handlers
            // and applies the configured timeout before any navigation can start.
            BrowserViewModel = browserViewModel;
            _controller = new Lazy<IProfessionalServiceSimpleClient>(controllerFactory);
            // Must be assigned before InitializeBrowser runs below, because that method
            // dereferences WorkflowClientController and so forces this Lazy.
            _workflowClientControllerFactory = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);
            _printSheetWorkflowProxyFactory = new Lazy<IPrintSheetWorkflowProxy>(printSheetWorkflowProxyFactory);
            EoWebBrowserExtension.InitializeEoBrowser();
            InitializeBrowser(BrowserViewModel);
            // Both subscriptions are undone in DisposeAdditionalComponents.
            EventManager.Subscribe<PopOutVigilanceEvent>(OnPopOutVigilanceEvent);
            EventManager.Subscribe<ApplicationInactiveEvent>(OnApplicationInactiveEvent);
            // Initial session-expired handler, used until a monograph or leaflet load replaces it:
            // it reloads the home page with a forced new session key, but never sooner than
            // HomePageReloadDelay after the previous reload it handled.
            OnSesionExpired = () =>
            {
                DateTime lastCall = DateTime.Now;
                if (_lastHomePageReload.HasValue)
                {
                    // Example: a previous reload handled 2000 ms earlier gives diff 2000, which is
                    // below 5000, so the thread sleeps 5000 - 2000 = 3000 ms before reloading; a
                    // gap of 5000 ms or more reloads at once.
                    double diff = (lastCall - _lastHomePageReload.Value).TotalMilliseconds;
                    if (diff < HomePageReloadDelay)
                    {
                        // wait to not reload the page too frequently
                        Thread.Sleep(HomePageReloadDelay - (int)(lastCall - _lastHomePageReload.Value).TotalMilliseconds);
                    }
                }
                // Reload homepage
                this.LoadHomePage(true);
                // The timestamp taken before any sleep is stored, so the next gap is measured from
                // when this expiry was handled, not from when the reload finished.
                _lastHomePageReload = lastCall;
            };
        }

        /// <summary>
        /// Disposes additional components.
        /// </summary>
        protected override void DisposeAdditionalComponents()
        {
            // Base components are released first, then every subscription made by the constructor
            // and the BrowserViewModel setter is removed.
            base.DisposeAdditionalComponents();

            EventManager.Unsubscribe<PopOutVigilanceEvent>(OnPopOutVigilanceEvent);
            EventManager.Unsubscribe<ApplicationInactiveEvent>(OnApplicationInactiveEvent);

            VigilanceError.CloseEvent -= OnCloseVigilanceError;

            // Detaches the same handlers the setter attached so a disposed view model no longer
            // reacts to browser events, then disposes the browser view model it was given.
            if (BrowserViewModel != null)
            {
                BrowserViewModel.DocumentChanged -= OnBrowserViewDocumentChanged;
                BrowserViewModel.PrintCommandEvent -= OnPrint;
                BrowserViewModel.TimeoutExpired -= OnTimeoutExpired;
                BrowserViewModel.NavigationErrorCommandEvent -= OnNavigationError;
                BrowserViewModel.LoadCompletedCommand -= OnLoadCompletedCommand;
                BrowserViewModel.AddActivityMessage -= OnAddActivityMessage;
                BrowserViewModel.Dispose();
            }
        }
        /// <summary>
        /// Initializes the browser (browser menu items and commands).
        /// </summary>
        /// <param name="browserViewModel">View model of the browser.</param>
        private void InitializeBrowser(IBrowserViewModel browserViewModel)
        {
            // Closing and free browsing are disabled while the pop-out button is shown and
            // enabled; OnPopOutVigilanceEvent later toggles EnablePopOut.
            browserViewModel.CanClose = false;
            browserViewModel.CanBrowse = false;
            // Printing is allowed only when a master workflow data context exists at construction
            // time; it is not re-evaluated later in this class.
            browserViewModel.CanPrint = WorkflowClientController.CurrentMasterWorkflowDataContext != null;
            browserViewModel.ShowPopOut = true;
            browserViewModel.EnablePopOut = true;
        }

        public IBrowserViewModel BrowserViewModel
        {
            get => _browserViewModel;
            set
            {
                // Handlers are attached only when a different instance is assigned, so setting the
                // same instance again does not subscribe twice; the property-changed notification
                // is raised either way.
                if (_browserViewModel != value)
                {
                    _browserViewModel = value;
                    int timeOutToApply = HomePageReloadDelay;
                    if (ConfigurationManager.AppSettings["VigilanceTimeOut"] != null)
                    {
                        // If the setting exists but is not an integer, int.TryParse writes 0 into
                        // timeOutToApply, so the timeout becomes 0 instead of the default.
                        int.TryParse(ConfigurationManager.AppSettings["VigilanceTimeOut"], out timeOutToApply);
                    }
                    _browserViewModel.DocumentChanged += OnBrowserViewDocumentChanged;
                    _browserViewModel.PrintCommandEvent += OnPrint;
                    _browserViewModel.TimeoutExpired += OnTimeoutExpired;
                    _browserViewModel.Timeout = timeOutToApply;
                    _browserViewModel.NavigationErrorCommandEvent += OnNavigationError;
                    _browserViewModel.LoadCompletedCommand += OnLoadCompletedCommand;
                    _browserViewModel.AddActivityMessage += OnAddActivityMessage;
                }
                this.RaisePropertyChanged(() => BrowserViewModel);
            }
        }
        #endregion

        private readonly Lazy<IProfessionalServiceSimpleClient> _controller;
        public IProfessionalServiceSimpleClient Controller => _controller.Value;

        /// <summary>
        /// Navigates only when forced or when the browser has no address yet; a non-forced call on
        /// a browser that already shows a page does nothing. OnApplicationInactiveEvent clears
        /// WebAddress, so the next non-forced call after that does load the home page.
        /// </summary>
        public void LoadHomePage(bool forceReload)
        {

            AddActivityMessage?.Invoke("LoadHomePage, forceReload = " + forceReload.ToString());
            if (forceReload || BrowserViewModel.WebAddress == null)
            {
                // The panel's retry always forces a new session, whatever forceReload this call
                // received, and Continue is hidden for home-page errors.
                VigilanceError.LastAction = () =>
                {
                    this.LoadHomePage(forceReload: true);
                };
                VigilanceError.ShowContinue = false;
                AddActivityMessage?.Invoke("LoadHomePage return WebAddredd");
                // The auxiliary-sheet option only applies to the patient leaflet, so it is
                // switched off here.
                BrowserViewModel.CanIncludeAuxiliary = false;
                BrowserViewModel.WebAddress = GetHomeUrlWithNewSessionKey(forceReload);

                // A null address counts as a load failure; here the communication message is set
                // only on failure, while the other loaders set their message before navigating.
                if (BrowserViewModel.WebAddress == null)
                {
                    HasLoadError = true;
                    VigilanceError.Message = LocalizationResource.ResourceManager.GetLocalizedMessage("RxVigilanceCommunicationError").Current;
                }
            }
        }

        /// <summary>
        /// Shows the product monograph for the prescription's product; forceReload is passed down
        /// as forceNewSession when requesting the session key.
        /// </summary>
        public void LoadProductMonographPage(PrescriptionServiceDataContract prescriptionServiceDataContract, bool forceReload)
        {
            AddActivityMessage?.Invoke("LoadProductMonographPage");
            // When vigilance is reported offline nothing is navigated: the panel shows the
            // communication error, offers Continue, and its retry repeats this load without
            // forcing a new session.
            if (this.Controller.CheckIsVigilanceOffline())
            {
                VigilanceError.LastAction = () =>
                {
                    LoadProductMonographPage(prescriptionServiceDataContract, false);
                };
                VigilanceError.ShowContinue = true;
                VigilanceError.Message = LocalizationResource.ResourceManager.GetLocalizedMessage("CommunicationError").Current;
                HasLoadError = true;
                return;
            }
            // Retry and message are armed before navigating so that a later timeout or navigation
            // error, which only raise HasLoadError, find them already in place.
            VigilanceError.LastAction = () =>
                {
                    LoadProductMonographPage(prescriptionServiceDataContract, forceReload);
                };
            VigilanceError.ShowContinue = true;
            VigilanceError.Message = LocalizationResource.ResourceManager.GetLocalizedMessage("CommunicationError").Current;
            AddActivityMessage?.Invoke("LoadProductMonographPage return WebAddredd");
            MonographType = MonographType.Product;
            BrowserViewModel.CanIncludeAuxiliary = false;
            BrowserViewModel.WebAddress = GetProductMonographUrlWithNewSessionKey(prescriptionServiceDataContract, forceReload);
            if (BrowserViewModel.WebAddress != null)
            {
                // With an address built, session expiry now reloads this same product with a
                // forced new key instead of the home page; this handler stays until another loader
                // replaces it.
                OnSesionExpired = () =>
                {
                    this.LoadProductMonographPage(prescriptionServiceDataContract, true);
                };
            }
            else
            {
                HasLoadError = true;
            }
        }

        /// <summary>
        /// Raised by the browser view model when its Timeout elapses: flags the error and discards
        /// the cached vigilance key so the next key request gets a fresh one.
        /// </summary>
        private void OnTimeoutExpired(object sender, EventArgs e)
        {
            AddActivityMessage?.Invoke("OnTimeoutExpired");
            HasLoadError = true;
            this.ViewModelFactory.ApplicationContext.ResetVigilanceKey();
        }

        /// <summary>
        /// Shows the patient counselling leaflet; includeAuxiliarySheetByDefault seeds the
        /// auxiliary option, and the panel's retry repeats the load without forcing a new session.
        /// </summary>
        public void LoadPatientLeafletPage(PrescriptionServiceDataContract prescriptionServiceDataContract, bool includeAuxiliarySheetByDefault, bool forceReload)
        {
            AddActivityMessage?.Invoke("LoadPatientLeafletPage");
            // Starts the counselling-sheet display metric; OnBrowserViewDocumentChanged completes
            // it on the next document change.
            Pharmacy.Presentation.Log.OperationLogger.MetricsLogger.StartMetricsLog(Pharmacy.Presentation.Log.OperationLogger.MetricsType.DisplayCounsellingSheet);
            VigilanceError.LastAction = () =>
            {
                LoadPatientLeafletPage(prescriptionServiceDataContract, includeAuxiliarySheetByDefault, false);
            };
            VigilanceError.ShowContinue = true;
            VigilanceError.Message = LocalizationResource.ResourceManager.GetLocalizedMessage("CommunicationError").Current;
            AddActivityMessage?.Invoke("LoadPatientLeafletPage return WebAddredd");
            MonographType = MonographType.Patient;
            // The leaflet is the only page that lets the user include the auxiliary sheet;
            // IncludeAuxiliary is later copied into the print response.
            BrowserViewModel.CanIncludeAuxiliary = true;
            BrowserViewModel.IncludeAuxiliary = includeAuxiliarySheetByDefault;
            BrowserViewModel.WebAddress = GetPatientLeafletUrlWithNewSessionKey(prescriptionServiceDataContract, forceReload);
            if (BrowserViewModel.WebAddress != null)
            {
                // As for the product page, expiry now reloads this leaflet with the same arguments
                // and a forced new session key.
                OnSesionExpired = () =>
                {
                    this.LoadPatientLeafletPage(prescriptionServiceDataContract, includeAuxiliarySheetByDefault, true);
                };
            }
            else
            {
                HasLoadError = true;
            }
        }

        /// <summary>
        /// Raised when the user closes the error panel, with the sender and arguments that panel
        /// supplied.
        /// </summary>
        public EventHandler CloseEvent { get; set; }

        /// <summary>
        /// When the user clicks the close button, we do not redirect automatically skip
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCloseVigilanceError(object sender, EventArgs e)
        {
            AddActivityMessage?.Invoke("OnCloseVigilanceError");
            if (CloseEvent != null)
            {
                CloseEvent(sender, e);
            }
        }

        /// <summary>
        /// Method that s called when the counselling sheet has been printed
        /// </summary>
        public EventHandler<DisplayCounsellingSheetResponseDataContract> CloseAfterPrint { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether an error occured during loading of the vigilance web page. Will restore the last error message
        /// </summary>
        /// <value> <c>true</c> if an error occured during loading; otherwise, <c>false</c>. </value>
        public bool HasLoadError
        {
            get => _hasLoadError;
            set
            {
                // Writing the current value returns early, so repeated writes raise no
                // notification and do not touch the panel.
                if (value == _hasLoadError)
                {
                    return;
                }
                _hasLoadError = value;
                if (_hasLoadError)
                {
                    // Only a false-to-true change switches off the panel's retry-in-progress
                    // state, so a retry that fails again ends its in-progress display.
                    VigilanceError.RetryInProgress(false);
                }
                this.RaisePropertyChanged(() => HasLoadError);
            }
        }
        private bool _hasLoadError;

        /// <summary>
        /// Asks the application context for the key of the given session type, forcing a new
        /// session when asked, and sets HasLoadError from the result, so a key that comes back also
        /// clears an earlier error flag before the page loads.
        /// </summary>
        private string GetManagedVigilanceKey(SessionKeyType sessionKeyType, bool forceNewSession)
        {
            AddActivityMessage?.Invoke("GetManagedVigilanceKey, sessionKeyType = " + sessionKeyType.ToString() + ", forceNewSession = " + forceNewSession.ToString());
            string vigilanceKey = this.ViewModelFactory.ApplicationContext.GetVigilanceKey(sessionKeyType, forceNewSession);
            AddActivityMessage?.Invoke("GetManagedVigilanceKey complete, sessionKeyType = " + sessionKeyType.ToString() + ", forceNewSession = " + forceNewSession.ToString());
            HasLoadError = vigilanceKey == null;
            return vigilanceKey;
        }

        /// <summary>
        /// Builds the home-page address from the configured base URL, the session key and the
        /// active culture; it is marked for post data and tagged VigilanceHome so document-change
        /// handling treats it as a vigilance page.
        /// </summary>
        [ValidationErrorHandling]
        protected virtual WebAddress GetHomeUrlWithNewSessionKey(bool forceNewSession)
        {
            AddActivityMessage?.Invoke("GetHomeUrlWithNewSessionKey, forceNewSession = " + forceNewSession.ToString());
            string vigilanceKey = GetManagedVigilanceKey(SessionKeyType.VigilanceHomePage, forceNewSession);

            string url = string.Format(RxVigilanceURLHelper.GetHomePage(this.ViewModelFactory.ApplicationContext.GetConfiguration<string>(ConfigurationProperty.RxVigilanceBaseUrl), vigilanceKey, this.ViewModelFactory.ApplicationContext.ActiveCultureName));

            if (AddIntrantMessage != null)
            {
                // The built URL is split into address and encoded post data; only the post data is
                // decoded and passed to AddIntrantMessage.
                EoWebBrowserUtility.SplitAddressAndPostData(url, out string parameters, out string encodedPostData);
                AddIntrantMessage(DecodeUrlString(encodedPostData));
            }

            AddActivityMessage?.Invoke("GetHomeUrlWithNewSessionKey return WebAddredd");
            return new WebAddress()
            {
                Address = url,
                UsePostData = true,
                TypeLink = BrowserTypeLink.VigilanceHome
            };
        }

        /// <summary>
        /// Same pattern as the home page, adding the prescription's Common.ProductIdentifier and
        /// tagging the address VigilanceProductMonograph.
        /// </summary>
        [ValidationErrorHandling]
        protected virtual WebAddress GetProductMonographUrlWithNewSessionKey(PrescriptionServiceDataContract prescriptionServiceDataContract, bool forceNewSession)
        {
            AddActivityMessage?.Invoke("GetProductMonographUrlWithNewSessionKey, forceNewSession = " + forceNewSession.ToString());
            string vigilanceKey = GetManagedVigilanceKey(SessionKeyType.ProductMonograph, forceNewSession);

            string url = RxVigilanceURLHelper.GetProductMonograph(this.ViewModelFactory.ApplicationContext.GetConfiguration<string>(ConfigurationProperty.RxVigilanceBaseUrl), vigilanceKey, prescriptionServiceDataContract.Common.ProductIdentifier,
                this.ViewModelFactory.ApplicationContext.ActiveCultureName);

            if (AddIntrantMessage != null)
            {
                EoWebBrowserUtility.SplitAddressAndPostData(url, out string parameters, out string encodedPostData);
                AddIntrantMessage(DecodeUrlString(encodedPostData));
            }

            AddActivityMessage?.Invoke("GetProductMonographUrlWithNewSessionKey return WebAddredd");
            return new WebAddress()
            {
                Address = url,
                UsePostData = true,
                TypeLink = BrowserTypeLink.VigilanceProductMonograph
            };
        }

        /// <summary>
        /// Builds the leaflet address from the prescription, the active patient and their two
        /// languages, the pharmacist signature, the pharmacy name and the active establishment,
        /// then tags it VigilancePatientLeaflet.
        /// </summary>
        [ValidationErrorHandling]
        protected virtual WebAddress GetPatientLeafletUrlWithNewSessionKey(PrescriptionServiceDataContract prescriptionServiceDataContract, bool forceNewSession)
        {
            AddActivityMessage?.Invoke("GetPatientLeafletUrlWithNewSessionKey, forceNewSession = " + forceNewSession.ToString());
            string vigilanceKey = GetManagedVigilanceKey(SessionKeyType.PatientLeaflet, forceNewSession);

            string url = RxVigilanceEndpointHelper.GetPatientLeaflet(this.ViewModelFactory.ApplicationContext.GetConfiguration<string>(ConfigurationProperty.RxVigilanceBaseUrl), vigilanceKey, CounsellingSheetAction.print, prescriptionServiceDataContract, this.ViewModelFactory.ApplicationContext.ActivePatient,
                GetPharmacistSignature(prescriptionServiceDataContract), this.ViewModelFactory.ApplicationContext.GetConfiguration<string>(ConfigurationProperty.PharmacyName), this.ViewModelFactory.ApplicationContext.ActiveEstablishment, null,
                RxVigilanceEndpointHelper.GetCurrentPatientVigilanceLanguage(this.ViewModelFactory.ApplicationContext.ActivePatient.Language, this.ViewModelFactory.ApplicationContext.ActivePatient.SecondaryLanguage),
                true, (this.ViewModelFactory.ApplicationContext.GetConfiguration<int>(ConfigurationProperty.PrintOrPreviewCounsellingSheet) &
                    (int)PrintOrAutomaticPreviewOfCounsellingSheet.GenerateAndAutomaticallyDisplayPreview) != (int)PrintOrAutomaticPreviewOfCounsellingSheet.GenerateAndAutomaticallyDisplayPreview);

            if (AddIntrantMessage != null)
            {
                EoWebBrowserUtility.SplitAddressAndPostData(url, out string parameters, out string encodedPostData);
                AddIntrantMessage(DecodeUrlString(encodedPostData));
            }

            AddActivityMessage?.Invoke("GetPatientLeafletUrlWithNewSessionKey return WebAddress");
            return new WebAddress()
            {
                Address = url,
                UsePostData = true,
                TypeLink = BrowserTypeLink.VigilancePatientLeaflet
            };
        }

        /// <summary>
        /// Unescapes repeatedly until a pass changes nothing, undoing several layers of encoding.
        /// Example: "%2541" becomes "%41", then "A", then "A" again, so "A" is returned; a string
        /// with no escapes is returned after one pass.
        /// </summary>
        private static string DecodeUrlString(string url)
        {
            string newUrl;
            while ((newUrl = Uri.UnescapeDataString(url)) != url)
                url = newUrl;
            return newUrl;
        }

        /// <summary>
        /// Only these three link types are vigilance pages; any other address skips the PDF and
        /// session-error checks in OnBrowserViewDocumentChanged.
        /// </summary>
        private static bool WebsiteIsVigilance(BrowserTypeLink browserTypeLink)
        {
            return (browserTypeLink == BrowserTypeLink.VigilanceProductMonograph || browserTypeLink == BrowserTypeLink.VigilanceHome || browserTypeLink == BrowserTypeLink.VigilancePatientLeaflet);
        }

        /// <summary>
        /// Any navigation error just raises HasLoadError; the message and retry shown are whatever
        /// the last loader armed.
        /// </summary>
        protected void OnNavigationError(object sender, WebBrowserArgs e)
        {
            AddActivityMessage?.Invoke("OnNavigationError");
            HasLoadError = true;
        }

        /// <summary>
        /// Runs on every document change: completes the counselling-sheet metric even for
        /// non-leaflet pages, stores the browser control, then for vigilance pages either wraps an
        /// embedded PDF or, when the page carries session-error markup, calls OnSesionExpired.
        /// </summary>
        protected void OnBrowserViewDocumentChanged(object sender, BrowserViewModel.DocumentChangedEventArgs e)
        {
            AddActivityMessage?.Invoke("OnBrowserViewDocumentChanged");
            Pharmacy.Presentation.Log.OperationLogger.MetricsLogger.CompleteMetricsLog(Pharmacy.Presentation.Log.OperationLogger.MetricsType.DisplayCounsellingSheet, true);
            if (e == null)
            {
                return;
            }

            WebBrowser = e.Browser;

            // The PDF check runs first, so HtmlContainsError, with its key-reset side effect, is
            // evaluated only when the page is not an embedded PDF.
            if (e.WebAddress != null &&
                                    WebsiteIsVigilance(e.WebAddress.TypeLink) &&
                                    HtmlContainsPdf(e.OuterHtml))
            {
                NavigateWithPdfContainer(e);
            }
            else if (e.WebAddress != null &&
                    WebsiteIsVigilance(e.WebAddress.TypeLink) &&
                    HtmlContainsError(e.OuterHtml))
            {
                // This is either the throttled home-page reload from the constructor or the
                // page-specific reload installed by the last successful loader.
                if (OnSesionExpired != null)
                {
                    OnSesionExpired();
                }
            }
        }

        private void OnLoadCompletedCommand(object sender, WebBrowserArgs e)
        {
            AddActivityMessage?.Invoke("OnLoadCompletedCommand");
        }
        /// <summary>
        /// Forwards the browser view model's own trace messages to AddActivityMessage.
        /// </summary>
        private void OnAddActivityMessage(object sender, string e)
        {
            AddActivityMessage?.Invoke(e);
        }

        /// <summary>
        /// Gets or sets the web browser.
        /// </summary>
        /// <value>The web browser.</value>
        public WebControl WebBrowser { get; set; }

        /// <summary>
        /// Determine if OuterHTML contain a error in response of Vigilance query.
        /// </summary>
        /// <param name="OuterHtml">HTML result from query.</param>
        /// <returns>True if error appear in response of query.</returns>
        private bool HtmlContainsError(string OuterHtml)
        {
            // Three markers count as errors: a case-insensitive regex with error_id, CleNotFound
            // and error_id in that order separated by other text on one line (Singleline is not
            // set, so .+ stops at line breaks); the literal tag sequence, matched case-sensitively
            // by Contains; and a title starting with 401 plus whitespace, such as "<title>401
            // Unauthorized</title>".
            bool containError = OuterHtml != null && (Regex.IsMatch(OuterHtml, @">error_id<.+>CleNotFound<.+>error_id<", RegexOptions.IgnoreCase)
                || OuterHtml.Contains("<error_id>CleNotFound<error_id>")
                || Regex.IsMatch(OuterHtml, @"<title>401\s(.*?)<\/title>", RegexOptions.IgnoreCase));

            if (containError)
            {
                // The cached key is discarded so no later request reuses it.
                this.ViewModelFactory.ApplicationContext.ResetVigilanceKey();
            }

            return containError;
        }

        /// <summary>
        /// Determine if OuterHtml contain a PDF.
        /// </summary>
        /// <param name="uri">Response of the query.</param>
        /// <returns>True if pdf appear in response of query.</returns>
        private static bool HtmlContainsPdf(string uri)
        {
            // The argument is the page's outer HTML, not a URI. It matches when a BODY tag is
            // followed, after optional whitespace, by an EMBED tag with ".pdf" later on the same
            // line, e.g. "<body> <embed src=\"a.pdf\"">; "<body><div><embed" does not match.
            return (uri != null && Regex.IsMatch(uri, @"<BODY>\s*<EMBED .*\.pdf", RegexOptions.IgnoreCase));
        }

        /// <summary>
        /// Create a html tag to be able to get out of PDF viewer in Firefox.
        /// </summary>
        /// <param name="e">Navigation Event data.</param>
        private static void NavigateWithPdfContainer(BrowserViewModel.DocumentChangedEventArgs e)
        {
            // Before every EMBED tag, in any case, inserts an absolutely positioned anchor at the
            // top right holding an inline 22x16 image whose click runs history.go(-2), and moves
            // the embed 18px down to sit below it. The rewritten markup is then loaded into the
            // same WebView.
            string modifiedString = Regex.Replace(e.OuterHtml, "<EMBED", "<a style=\"position:absolute;right:10px;top:0px;\" href=\"#\" onClick=\"history.go(-2);return true;\"><img src=\"data:image/png;base64,iVBORw0KGgoAAAANSUhEUgAAABYAAAAQCAIAAACdjxhxAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsMAAA7DAcdvqGQAAADcSURBVDhPpZIxDsMgDEV7/yNVIkslMlSiWzpUytKBoQNDBwYG+o2dKEkdmjRfVkSM/TDGp7xBMUZZafqBiO9oW9s/evnXtI5Iubt35mxg/yC896ahZHdzuxG4trtSmr3YEAI8exApIxQJkpPEzZ41Q4AgcCCOhQslLPoPnGpcLAIIMbYtvKjyjQJlUkXKcv/W1kdgqjmiyD891dIYPIe4qlIQEA8SNvCWYztRoGrcOwTMEKRhoqaPivUifzQEfCGK0FceLa4WX9nQpCNIQ48PIIq4x4cQEHpcm5ecP3ee3bXBdtRbAAAAAElFTkSuQmCC\"height=\"16\" width=\"22\" border=\"0\"/></a><EMBED style=\"position:absolute;top:18px;\" ", RegexOptions.IgnoreCase);
            e.Browser.WebView.LoadHtmlAsync(modifiedString);
        }

        private string GetPharmacistSignature(PrescriptionServiceDataContract prescriptionService)
        {
            // A null prescription or a responsible active user signs with the active user's full
            // name; otherwise the responsible pharmacist's name is used.
            if (prescriptionService == null || this.ViewModelFactory.ApplicationContext.ActiveUserIsResponsible)
            {
                return this.ViewModelFactory.ApplicationContext.ActiveUser.FullName;
            }
            else
            {
                return this.ViewModelFactory.ApplicationContext.PharmacystResponsible.HealthProfessional.FullName();
            }
        }

        /// <summary>
        /// Stops the current navigation to make sure it doesn't cancel the subsequent ones
        /// </summary>
        public void CancelNavigation()
        {
            BrowserViewModel.CancelNavigation();
        }

        private void OnPopOutVigilanceEvent(PopOutVigilanceEvent e)
        {
            // The pop-out button is enabled only when the event reports a Close; any other kind
            // disables it.
            BrowserViewModel.EnablePopOut = e.Kind == PopOutEventKind.Close;
        }
        private void OnApplicationInactiveEvent(ApplicationInactiveEvent obj)
        {
            // If we go this far, it means the current session is closed. 
            // Making this call will disable print medication profile button
            BrowserViewModel.WebAddress = null;
        }
        #region Print
        /// <summary>
        /// Waits for the page, polls it with scripts until print controls exist, extracts schedule
        /// data, then reports a DisplayCounsellingSheetResponseDataContract through
        /// CloseAfterPrint. The early returns (no browser, script evaluation unavailable, ten
        /// failed polls) end without calling CloseAfterPrint.
        /// </summary>
        private void OnPrint(object sender, WebBrowserArgs e)
        {
            AddActivityMessage?.Invoke("OnPrint");
            {
                if (e.EoWebBrowser == null)
                {
                    BrowserViewModel.LogMessageToApplicationLogger("RxVigilanceViewModel.OnPrint : e.WebBrowser is null - " + BrowserViewModel.WebAddress.Address);
                    return;
                }

                // Blocks until the control reports every load complete; if scripts still cannot be
                // evaluated, printing is abandoned without notice.
                e.EoWebBrowser.WebControl.WaitDocumentLoadAllComplete();

                if (!e.EoWebBrowser.WebControl.WebView.CanEvalScript)
                {
                    return;
                }

                // Try up to 10 times for the page to be fully loaded.
                if (e.EoWebBrowser != null && e.EoWebBrowser.WebControl != null)
                {
                    // Polls up to 10 times, 200 ms apart, processing pending Windows Forms
                    // messages between tries; monographLoaded becomes true only when the readiness
                    // scripts return a non-blank string.
                    bool monographLoaded = false;
                    int tryNb = 0;
                    while (!monographLoaded && tryNb < 10)
                    {
                        try
                        {
                            string result;
                            // Returns the child count of the first element found, as a string: for
                            // Patient it tries defaultCheck2, then print, then language-switch;
                            // for other types only main. Any found element gives a non-empty
                            // string, even "0", so presence matters rather than the count; none
                            // found gives ''.
                            if (MonographType == MonographType.Patient)
                            {
                                result = @"var divElement = document.getElementById('defaultCheck2');
                                var result = '';
                                if (divElement)
                                {
                                    result = String(divElement.children.length);
                                }
                                else
                                {
                                    divElement = document.getElementById('print');
                                    var result = '';
                                    if (divElement)
                                    {
                                        result = String(divElement.children.length);
                                    }
                                    else
                                    {
                                        divElement = document.getElementById('language-switch');
                                        if (divElement)
                                        {
                                            result = String(divElement.children.length);
                                        }
                                    }
                                }
                                result;
                                ";
                            }
                            else
                            {
                                result = @"var divElement = document.getElementById('main');
                                var result = '';
                                if (divElement)
                                {
                                    result = String(divElement.children.length);
                                }

                                result;
                                ";
                            }

                            // Line breaks are removed so the script runs as a single line; its
                            // statements are delimited by semicolons and braces, so joining keeps
                            // it valid, and the trailing result; makes the string the script's
                            // value.
                            result = result.Replace(Environment.NewLine, string.Empty);

                            var monographLoadedResult = e.EoWebBrowser.EvalScript(result);
                            if (monographLoadedResult != null)
                            {
                                string res = monographLoadedResult as string;
                                if (res != null && !string.IsNullOrWhiteSpace(res))
                                {
                                    // Patient pages need a second check: defaultCheck2 present, or
                                    // horaire-container with a non-empty style plus a print
                                    // element, or language-switch. Other pages are ready as soon
                                    // as the first check passes.
                                    if (MonographType == MonographType.Patient)
                                    {
                                        string printControlsScript = @"var divElement = document.getElementById('defaultCheck2');
                                                        var result = '';
                                                        if (divElement)
                                                        {
                                                            result = 'present';
                                                        }
                                                        else
                                                        {
                                                            divElement = document.getElementById('horaire-container');
                                                            if (divElement)
                                                            {
                                                                if(divElement.style==null || divElement.style=='')
                                                                {
                                                                }
                                                                else
                                                                {
                                                                    var divElement2 = document.getElementById('print');
                                                                    if (divElement2)
                                                                    {
                                                                        result = 'present';
                                                                    }
                                                                }
                                                            }
                                                            else
                                                            {
                                                                divElement = document.getElementById('language-switch');
                                                                if (divElement)
                                                                {
                                                                    result = 'present';
                                                                }
                                                            }
                                                        }

                                                        result;
                                                        ";
                                        printControlsScript = printControlsScript.Replace(Environment.NewLine, string.Empty);
                                        monographLoadedResult = e.EoWebBrowser.EvalScript(printControlsScript);
                                        if (monographLoadedResult != null)
                                        {
                                            var printControlsResult = monographLoadedResult as string;
                                            if (printControlsResult != null && !string.IsNullOrWhiteSpace(printControlsResult))
                                            {
                                                monographLoaded = true;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        monographLoaded = true;
                                    }
                                }
                            }

                        }
                        catch
                        {

                        }

                        // An exception from script evaluation is swallowed above and counted as a
                        // failed try, the same as an empty result.
                        if (!monographLoaded)
                        {
                            Application.DoEvents();
                            Thread.Sleep(200);
                            ++tryNb;
                            // After the tenth failed try the method returns without printing or
                            // notifying; the sleeps alone add up to 10 × 200 = 2000 ms.
                            if (tryNb >= 10)
                            {
                                return;
                            }
                        }
                    }
                    // When success needed at least one retry, waits another 100 ms with message
                    // processing before extracting data; success on the first try skips this.
                    if (tryNb >= 1 && tryNb < 10)
                    {
                        Application.DoEvents();
                        Thread.Sleep(100);
                    }
                    else if (tryNb >= 10)
                    {
                        var currentAddress = !string.IsNullOrEmpty(BrowserViewModel.WebAddress.Address) ? BrowserViewModel.WebAddress.Address : "(Browser closed)";
                        BrowserViewModel.LogMessageToApplicationLogger(string.Format("RxVigilanceViewModel.OnPrint : Unable to find childs under div for url:{0}.", currentAddress));
                    }

                    if (e.EoWebBrowser.WebControl.WebView != null)
                    {
                        // Stays null when the user answers No to the confirmation, so
                        // CloseAfterPrint then receives null.
                        DisplayCounsellingSheetResponseDataContract displayCounsellingSheetResponse = null;
                        try
                        {
                            CounsellingSheetPrintInfo printData = ExtractPrintData(e.EoWebBrowser.WebControl.WebView);
                            // Confirmation is asked only when the page reported no schedule and
                            // the configuration includes every bit of
                            // GenerateAndAutomaticallyDisplayPreview; otherwise the extracted data
                            // is passed on unchanged.
                            if (printData.ScheduleResultNotFound && (this.ViewModelFactory.ApplicationContext.GetConfiguration<PrintOrAutomaticPreviewOfCounsellingSheet>(ConfigurationProperty.PrintOrPreviewCounsellingSheet) &
                                PrintOrAutomaticPreviewOfCounsellingSheet.GenerateAndAutomaticallyDisplayPreview) == PrintOrAutomaticPreviewOfCounsellingSheet.GenerateAndAutomaticallyDisplayPreview)
                            {
                                ShowShellRibbonMenuSmartPopupEvent evt = new ShowShellRibbonMenuSmartPopupEventShowMessage
                                {
                                    Show = true,
                                    SmartPopupType = ShellRibbonMenuSmartPopupType.ShowMessage,
                                    AdditionalData = new ShowMessageAdditionalData
                                    {
                                        Title = LocalizationResource.ConfirmPrintCounsellingSheetWithoutCustomHoursTitle,
                                        Content = LocalizationResource.ConfirmPrintCounsellingSheetWithoutCustomHours,
                                        YesCommandVisible = true,
                                        NoCommandVisible = true,
                                    },
                                    ResponseCallback = (response) =>
                                    {
                                        // Yes forces ShowSchedule on the extracted data and builds
                                        // the response; No leaves it null. In both cases
                                        // CloseAfterPrint is called from this callback, after
                                        // OnPrint has already returned.
                                        if (response.YesCommandSelected)
                                        {
                                            printData.ShowSchedule = true;
                                            displayCounsellingSheetResponse = new DisplayCounsellingSheetResponseDataContract { CounsellingSheetPrintInfo = printData, IncludeAuxiliary = this.BrowserViewModel.IncludeAuxiliary };
                                        }
                                        if (CloseAfterPrint != null)
                                        {
                                            CloseAfterPrint(this, displayCounsellingSheetResponse);
                                        }
                                    }
                                };
                                EventManager.Publish(evt);
                                // Returning here keeps the CloseAfterPrint call below from running
                                // now; the popup callback makes it instead.
                                return;
                            }
                            else
                            {
                                displayCounsellingSheetResponse = new DisplayCounsellingSheetResponseDataContract { CounsellingSheetPrintInfo = printData, IncludeAuxiliary = this.BrowserViewModel.IncludeAuxiliary };
                            }
                        }
                        catch (Exception exception)
                        {
                            // Extraction failures are logged and reported as a response with
                            // PrintInError set rather than thrown to the browser event.
                            displayCounsellingSheetResponse = new DisplayCounsellingSheetResponseDataContract { PrintInError = true };
                            BrowserViewModel.LogMessageToApplicationLogger(exception);
                        }

                        if (CloseAfterPrint != null)
                        {
                            CloseAfterPrint(this, displayCounsellingSheetResponse);
                        }
                    }
                }
                else
                {
                    BrowserViewModel.LogMessageToApplicationLogger("RxVigilanceViewModel.OnPrint : e.EoWebBrowser or e.EoWebBrowser.WebControl is null - " + BrowserViewModel.WebAddress.Address);
                    return;
                }
            }
        }

        /// <summary>
        /// Product pages return at once with only MonographType and IsManualPrinting set; patient
        /// pages read their schedule from the page with a script.
        /// </summary>
        private CounsellingSheetPrintInfo ExtractPrintData(EO.WebBrowser.WebView webView)
        {
            var printInfo = new CounsellingSheetPrintInfo()
            {
                MonographType = MonographType,
                IsManualPrinting = true
            };

            if (MonographType == MonographType.Product)
            {
                return printInfo;
            }

            // Script order: the data-times attribute of timeline-schedule; otherwise, if
            // horaire-container is visible (no style, empty style, or display '' or 'block'), the
            // ids of checkboxes-wrapper children whose HTML contains 'afficher', each followed by
            // a comma; otherwise the marker 'schedulenotfound' when language-switch exists; else
            // ''.
            var result = @"var divElement = document.getElementById('timeline-schedule');
                                var result = '';
                                if (divElement)
                                {
                                    result = divElement.getAttribute('data-times');
                                }
                                else
                                {
                                    divElement = document.getElementById('horaire-container');
                                    if (divElement)
                                    {
                                        var checkboxesVisible = '';
                                        if(divElement.style)
                                        {
                                            if(divElement.style=='' || divElement.style.display == '' || divElement.style.display == 'block')
                                            {
                                                checkboxesVisible = 'true';
                                            }
                                        }
                                        else
                                        {
                                            checkboxesVisible = 'true';
                                        }

                                        if (checkboxesVisible)
                                        {
                                            var checkboxesWrapper = document.getElementById('checkboxes-wrapper');
                                            if (checkboxesWrapper)
                                            {
                                                var children = checkboxesWrapper.children;
                                                if (children)
                                                {
                                                    for (i = 0; i < children.length; i++) 
                                                    {
                                                        if (children[i].innerHTML.includes('afficher'))
                                                        {
                                                            result = result + children[i].id + ',';
                                                        }
                                                    } 
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        divElement = document.getElementById('language-switch');
                                        if (divElement)
                                        {
                                            result = 'schedulenotfound';
                                        }
                                    }
                                }

                                result;
                                ";
            result = result.Replace(Environment.NewLine, string.Empty);

            var resultScheduleData = webView.EvalScript(result);
            if (resultScheduleData != null)
            {
                string scheduleData = resultScheduleData as string;
                if (scheduleData != null && !string.IsNullOrWhiteSpace(scheduleData))
                {
                    // The marker sets ScheduleResultNotFound, which OnPrint uses to decide whether
                    // to ask for confirmation.
                    if (scheduleData == "schedulenotfound")
                    {
                        printInfo.ScheduleResultNotFound = true;
                    }
                    else
                    {
                        // Example: "pos-1,pos-3," splits into "pos-1", "pos-3" and "", drops the
                        // empty item and removes "pos-" from the rest, giving ScheduleItems "1"
                        // and "3" with ShowSchedule true.
                        string[] splittedResult = scheduleData.Split(',');
                        if (splittedResult != null && splittedResult.Length > 0)
                        {
                            printInfo.ShowSchedule = true;
                            printInfo.ScheduleItems = splittedResult.Where(i => !string.IsNullOrEmpty(i)).Select(i => i.Replace("pos-", "")).ToList();
                        }
                    }
                }
            }
            // Empty or non-string results leave only MonographType and IsManualPrinting set, so
            // ShowSchedule and ScheduleResultNotFound keep their defaults.
            return printInfo;
        }

        #endregion
    }
}
