/*
 * Hosts an EO.WebBrowser page for clinical services. In Create and Edit modes, each load navigates
 * the WebView to the portal page while the controller fetches the service input. Whichever of
 * EoLoadCompletedAction or GetProfessionalServiceDataCallback finishes second pushes that input
 * through TryCallingInitializeApplet. IsWebPageLoading, IsServerLoadingData and the id of the
 * service being loaded coordinate the two paths. The page talks back through an injected function
 * that reaches WebViewJsCallback, which turns save, validation, loading and fax messages into
 * Prism events. A one-shot timer, restarted at every navigation, flags a load error when loading
 * does not finish in time.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Threading;
using EO.WebBrowser;
using Infrastructure.Client.Security;
using Infrastructure.Common;
using Infrastructure.Common.Converter;
using Infrastructure.Common.Interfaces;
using Infrastructure.Common.Thread;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using ConfigurationProperty = Infrastructure.DataContract.Enum.ConfigurationProperty;
using Infrastructure.DataContract.ProfessionalService.Enum;
using Infrastructure.Printing.Interface;
using Infrastructure.WPF;
using Infrastructure.WPF.PrismEvent;
using Infrastructure.Workflow.Client.Interface;
using Pharmacy.Presentation.Common;
using Pharmacy.Presentation.Module.ProfessionalService.Controllers.Interfaces;
using Pharmacy.Presentation.Module.ProfessionalService.PrismEvents;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.PrismEvents;
using Pharmacy.DataContract;
using Pharmacy.DataContract.Communication;
using Pharmacy.DataContract.Enum;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.ProfessionalService;
using Pharmacy.DataContract.ProfessionalService.Enum;
using Application = System.Windows.Application;

namespace Pharmacy.Presentation.Module.ProfessionalService.ViewModels
{
    /// <summary>
    /// Specializes the professional service base view model for the RxAutomation source. It has no
    /// service type of its own, so ProfessionalServiceType is null and callers fall back to the
    /// service's own type.
    /// </summary>
    public class VigilancePortalViewModel : ProfessionalServiceBaseViewModel
    {
        #region Constants

        /// <summary>
        /// Function and event names shared with the page script. EventCallback must equal the name
        /// used inside InjectEventCallBack, because WebViewJsCallback reacts only to that function
        /// name. EoEventTriggerMethod must equal the JavaScript function that script declares,
        /// because the page is told to call that function by name.
        /// </summary>
        private const string EventCallback = "EventCallback";
        private const string EoEventTriggerMethod = "EoEventTriggerMethod";
        private const string SaveEvent = "saveExtrant";
        private const string SendFaxEvent = "sendFax";
        private const string ValidationIntrant = "validationIntrant";
        private const string LoadingComplete = "loadingComplete";
        private const string LoadingError = "loadingError";

        /// <summary>
        /// Fragments searched as raw text in the validationIntrant output. Any one of them, outside
        /// a stash request, is reported as an InitializeApplet error. Matching is plain substring
        /// matching, so the spacing inside the JSON must be exactly as written.
        /// </summary>
        private const string FatalState1001 = "\"code\":1001";
        private const string FatalState1002 = "\"code\":1002";
        private const string FatalState1003 = "\"code\":1003";

        /// <summary>
        /// RetryDelai is multiplied by the attempt number, so waits grow as 100, 200, 300 ms and so
        /// on. LoadWaitRetryCount caps TryCallingInitializeApplet at ten attempts in all, with 4500
        /// ms of sleep spread between the first and the last.
        /// </summary>
        private const int RetryDelai = 100;
        private const int LoadWaitRetryCount = 10;

        /// <summary>
        /// Declares a global page function that forwards each (name, value) pair to the host
        /// through eoapi.extInvoke. The pair arrives in WebViewJsCallback under the EventCallback
        /// function name, as a two-element argument array.
        /// </summary>
        private const string InjectEventCallBack = @"
function EoEventTriggerMethod(name, value)
{
		eoapi.extInvoke(""EventCallback"", [name, value]);
}";
        /// <summary>
        /// The script's last expression is the call, so eval returns its boolean. It is true only
        /// once the page has defined serviceCliniqueViewModel, which TryCallingInitializeApplet
        /// takes as the sign that the page can accept data.
        /// </summary>
        private const string CheckVigilanceInitializedSnipped = @"
function IsVigilanceInitialized() 
{
    if (typeof serviceCliniqueViewModel != 'undefined')
        return true;
    else
        return false;
}

IsVigilanceInitialized();
";

        #endregion

        #region Protected/Private Members

        /// <summary>
        /// One-shot timer (AutoReset is false) restarted at each navigation. If it elapses before a
        /// loadingComplete or loadingError callback stops it, the load is marked as failed.
        /// </summary>
        private readonly System.Timers.Timer _initializeAppletTimer;
        /// <summary>
        /// Interval of the applet timer in milliseconds. When the VigilanceTimeOut key is present,
        /// the constructor passes this field to int.TryParse with that setting's text.
        /// </summary>
        protected readonly int Timeout = 5000;
        /// <summary>
        /// Static, so calls into the page script are serialized across every instance of this view
        /// model. This includes the sleeps between retries, which happen while the lock is held.
        /// </summary>
        private static readonly object EoScriptNavigationLock = new object();
        private EO.Wpf.WebControl eoVigilancePortalWebBrowser;
        /// <summary>
        /// IsWebPageLoading is true from the start of a tracked page load until LoadCompleted.
        /// IsServerLoadingData is true while the controller fetch is pending. Either one being true
        /// makes LoadProfessionalServiceInEditMode return early.
        /// </summary>
        protected bool IsWebPageLoading;
        protected bool IsServerLoadingData;
        /// <summary>
        /// Set only for the duration of a stash request in OnGetProfessionalServiceForStashEvent.
        /// While it is non-null, a saveExtrant callback is stored as workflow stash data instead of
        /// being saved, and fatal validation results are not reported.
        /// </summary>
        private IWorkflowDataContext _stashworkflowDataContext;
        /// <summary>
        /// Fax template page text, downloaded once by Wrapper and then reused by every instance for
        /// the life of the process.
        /// </summary>
        private static string _wrapper;

        #endregion
        /// <summary>
        /// Supplies the page address used as the base for fax resources; fax sending and stashing
        /// do nothing while it has no handler. With several handlers, the value returned by the
        /// last one is used, as for any multicast delegate.
        /// </summary>
        public event Func<Uri> GetUri;

        #region Public Properties

        /// <summary>
        /// Browser abstraction used to show, hide and run the print script. It is distinct from the
        /// WebControl below, which hosts the WebView that receives the data.
        /// </summary>
        public IEoWebBrowserVigilance EoWebBrowser { get; set; }

        /// <summary>
        /// Assigning the control immediately attempts navigation. A view that sets it after
        /// WebAddress is known therefore starts loading the page at once.
        /// </summary>
        public EO.Wpf.WebControl EoVigilancePortalWebBrowser
        {
            get { return eoVigilancePortalWebBrowser; }
            set
            {
                eoVigilancePortalWebBrowser = value;
                CheckLoadVigilanceWebPage();
            }
        }

        #endregion

        #region Constructors

        public VigilancePortalViewModel(Func<IProfessionalServiceBaseController> controller)
           : base(controller, typeof (VigilancePortalViewModel).Name)
        {
            // When the setting exists, its text goes through int.TryParse into Timeout. This
            // happens before the timer below is created with that interval.
            if (ConfigurationManager.AppSettings["VigilanceTimeOut"] != null)
            {
                int.TryParse(ConfigurationManager.AppSettings["VigilanceTimeOut"], out Timeout);
            }

            // Retry is registered as the action for the error display. Retrying therefore rebuilds
            // the WebView and reloads the current service.
            VigilanceError.LastAction = Retry;
            EventManager.Subscribe<SaveProfessionalServiceEvent>(OnVigilanceSaveButtonClicked);
            EventManager.Subscribe<GetProfessionalServiceForStashEvent>(OnGetProfessionalServiceForStashEvent);
            // Browser engine initialization happens here, before CreateNewWebView can build any
            // WebView.
            EoWebBrowserExtension.InitializeEoBrowser();
            EventManager.Subscribe<PrintProfessionalServiceEvent>(OnPrintProfessionalServiceEvent);

            // Created after Timeout is settled, because the interval is read only at this point.
            _initializeAppletTimer = new System.Timers.Timer(Timeout) { AutoReset = false };
            _initializeAppletTimer.Elapsed += OnInitializeAppletExpired;
        }

        /// <summary>
        /// Runs on a thread-pool thread, since no synchronizing object is set on the
        /// System.Timers.Timer. It only flags the error and stops the timer.
        /// </summary>
        private void OnInitializeAppletExpired(object sender, ElapsedEventArgs e)
        {
            HasLoadError = true;
            _initializeAppletTimer.Stop();
        }

        #endregion

        #region ProfessionalServiceBaseViewModel Member

        /// <summary>
        /// Marks services from this view model as RxAutomation.
        /// OnGetProfessionalServiceForStashEvent and the saveExtrant handling both compare against
        /// or publish this source.
        /// </summary>
        protected internal override ProfessionalServiceSource ProfessionalServiceSource => ProfessionalServiceSource.RxAutomation;

        protected internal override ProfessionalServiceType? ProfessionalServiceType => null;

        /// <summary>
        /// Plain string concatenation, so the configured base URL must already end with a path
        /// separator for the result to point at index.html beneath it.
        /// </summary>
        protected internal override string ProfessionalServiceUrl
            => ViewModelFactory.ApplicationContext.GetConfiguration<string>(ConfigurationProperty.RxVigilanceBaseUrlCyvivexServer)
                + "Web/Services-Cliniques/index.html";

        /// <summary>
        /// Sends the compressed credential token. SendFax base64-encodes HeaderValue to build the
        /// same header for fax resource downloads.
        /// </summary>
        protected override AuthorizationHeader GetAuthorizationHeader()
        {
            return new AuthorizationHeader(ViewModelFactory.UserContextManager.GetCredentialToken().CompressedToken);
        }

        #endregion

        #region Vigilance Method

        /// <summary>
        /// Recovery path: clears the error, shows the loading panel and swaps in a fresh WebView.
        /// It then starts a new tracked load of ProfessionalServiceToUpdate. Any failure is logged
        /// and the error state is restored.
        /// </summary>
        public void Retry()
        {
            HasLoadError = false;
            IsLoadingPanelVisible = true;
            try
            {
                EoVigilancePortalWebBrowser.WebView = CreateNewWebView();
                // Without this reset, LoadVigilanceWebPage would not raise IsWebPageLoading again,
                // because it starts tracking only when no service is being loaded.
                _professionalServiceLoadingInVigilance = Guid.Empty;
                LoadVigilanceWebPage(ProfessionalServiceToUpdate);
            }
            catch (Exception exception)
            {
                HasLoadError = true;
                ApplicationLogger.LogError(exception, ErrorCode.InternalPharmacyError, ViewModelFactory.UserContextManager.Current);
            }
        }


        /// <summary>
        /// Detaches the three handlers from the current WebView before building the new one. The
        /// discarded view can then no longer call WebViewJsCallback or the load handler and trigger
        /// duplicate data loads. The new view is returned unattached, and the caller assigns it.
        /// </summary>
        public WebView CreateNewWebView()
        {
            if (EoVigilancePortalWebBrowser != null && EoVigilancePortalWebBrowser.WebView != null)
            {
                EoVigilancePortalWebBrowser.WebView.JSExtInvoke -= WebViewJsCallback;
                EoVigilancePortalWebBrowser.WebView.LoadCompleted -= DynamicEoWebBrowserLoadCompleted;
                EoVigilancePortalWebBrowser.WebView.NewWindow -= EoWebBrowserExtension.EoBrowserWebViewNewWindow;
            }
            var eoVigilancePortalWebView = new WebView();
            eoVigilancePortalWebView.JSExtInvoke += WebViewJsCallback;
            eoVigilancePortalWebView.LoadCompleted += DynamicEoWebBrowserLoadCompleted;
            eoVigilancePortalWebView.NewWindow += EoWebBrowserExtension.EoBrowserWebViewNewWindow;
            return eoVigilancePortalWebView;
        }

        /// <summary>
        /// Raised for every finished navigation of the WebView. It delegates so that the completion
        /// logic is shared with callers of EoLoadCompletedAction.
        /// </summary>
        private void DynamicEoWebBrowserLoadCompleted(object sender, LoadCompletedEventArgs e)
        {
            EoLoadCompletedAction();
        }

        /// <summary>
        /// Dropping the cached edit data forces the next Create or Edit load to fetch fresh input
        /// from the controller, even for the same service.
        /// </summary>
        private void OnVigilanceSaveButtonClicked(SaveProfessionalServiceEvent saveProfessionalServiceEvent)
        {
            _professionalServiceEditDataContext = null;
        }

        #endregion

        #region Base Method

        /// <summary>
        /// Resets both loading flags before the base clears the service. Otherwise
        /// LoadProfessionalServiceInEditMode would keep returning early for a load that is no
        /// longer wanted.
        /// </summary>
        protected override void OnClearProfessionalService(ClearProfessionalServiceCompositeViewEvent e)
        {
            IsWebPageLoading = false;
            IsServerLoadingData = false;
            base.OnClearProfessionalService(e);
            ClearDirtyFlags();
        }

        #endregion


        #region IsFaxEnabled


        /// <summary>
        /// Gets a value indicating whether faxing is enabled.
        /// </summary>
        /// <returns>True if faxing is enabled.</returns>
        public bool IsFaxEnabled
        {
            get
            {
                // True only when the on-demand fax service is active and the configured fax type
                // is anything other than NoFax. SendFax returns without doing anything otherwise.
                return ViewModelFactory.ApplicationContext.IsOnDemandServiceActive(OnDemandService.Fax) &&
                    ViewModelFactory.ApplicationContext.GetConfiguration<FaxType>(ConfigurationProperty.FaxType) != FaxType.NoFax;
            }
        }
        #endregion

        #region BuildVigilancePackage
        /// <summary>
        /// Builds the vigilancePackage.
        /// </summary>
        /// <param name="payload">The payload of the professional service to display.</param>
        protected string BuildVigilancePackageForDisplay(string payload)
        {
            // Starts from the full empty package, so the page always receives every top-level
            // section, even for an empty payload.
            dynamic vigilancePackage = InitializeVigilancePackage();
            // Language is 0 for the fr-CA culture and 1 for every other culture, including other
            // French cultures such as fr-FR.
            vigilancePackage.vigilanceParams.language = ViewModelFactory.ApplicationContext.ActiveCultureName == "fr-CA" ? 0 : 1;
            vigilancePackage.vigilanceParams.operation = "Display";

            // For a non-empty payload, contexte is replaced by the payload's infoVigilance object
            // as read by TryGetValue. The profile and pharmacie sections stay empty in display
            // mode.
            if (!string.IsNullOrEmpty(payload))
            {
                ExpandoObject vigilance;
                DataInterchangeFormatConverter.ToExpando(payload).TryGetValue("infoVigilance", out vigilance);
                vigilancePackage.contexte = vigilance;
            }

            return DataInterchangeFormatConverter.ToJson(vigilancePackage);
        }

        /// <summary>
        /// Initializes the vigilance package.
        /// </summary>
        /// <returns>Empty structure contening all field required by vigilance.</returns>
        public dynamic InitializeVigilancePackage()
        {
            // Builds the skeleton shared by every package: an empty serviceId, a fixed mode value
            // and today's UTC date. It also holds empty lists for the profile collections and
            // empty pharmacie and contexte objects. Callers fill in what they need before
            // serializing.
            dynamic package = new ExpandoObject();

            package.vigilanceParams = new ExpandoObject();
            package.vigilanceParams.serviceId = string.Empty;
            package.vigilanceParams.mode = 1;
            package.vigilanceParams.dateService = FormatDate(DateTime.UtcNow);

            package.profile = new ExpandoObject();
            package.profile.patient = new ExpandoObject();
            package.profile.patient.assurances = new List<ExpandoObject>();
            package.profile.medications = new List<ExpandoObject>();
            package.profile.diagnostics = new List<ExpandoObject>();
            package.profile.rxProblemes = new List<ExpandoObject>();
            package.profile.laboratoires = new List<ExpandoObject>();
            package.profile.intervenants = new List<ExpandoObject>();
            package.profile.servicesCliniques = new List<ExpandoObject>();

            package.pharmacie = new ExpandoObject();
            package.contexte = new ExpandoObject();
           

            return package;
        }

        /// <summary>
        /// Formats the date.
        /// </summary>
        /// <param name="date">The date to format.</param>
        /// <returns>The date as yyyy-MM-dd, or an empty string.</returns>
        private static string FormatDate(DateTime? date)
        {
            // Null gives an empty string. Otherwise the time part is dropped before formatting, so
            // a UTC timestamp late in the evening still yields its own UTC day.
            if (!date.HasValue)
            {
                return string.Empty;
            }

            return date.Value.Date.ToString("yyyy-MM-dd");
        }

        #endregion

        #region Non-Vigilance Method

        /// <summary>
        /// Services this view model accepts are routed by display mode. Any other service resets
        /// the displayed id, hides the loading panel and is handed to the base implementation.
        /// </summary>
        protected override void LoadProfessionalService(ProfessionalServiceDataContract professionalService,
            ProfessionalServiceDisplayMode displayMode, bool clearDirtyFlags)
        {

            if (CanViewModelHandleProfessionnalService(professionalService))
            {
                ViewDisplayMode = displayMode;
                if (clearDirtyFlags)
                {
                    ClearDirtyFlags();
                }
                switch (displayMode)
                {
                    // None only records the mode and clears flags if asked. It returns before the
                    // details load and the save/cancel event.
                    case ProfessionalServiceDisplayMode.None:
                        return;
                    case ProfessionalServiceDisplayMode.Display:
                        StartDisplayProfessionalService(professionalService);
                        SetPatientAccount(professionalService);
                        break;
                    case ProfessionalServiceDisplayMode.Create:
                        // Special considerations are reloaded only when switching to a service
                        // other than the one last loaded. Re-entering Create for the same service
                        // therefore keeps edits to them.
                        if (_loadingProfessionalServiceUniqueId != professionalService.UniqueId)
                        {
                            LoadSpecialConsideration(professionalService);
                        }
                        LoadProfessionalServiceInEditMode(professionalService);
                        RaisePropertyChanged(() => IsSpecialConsiderationEnabled);
                        RaisePropertyChanged(() => IsClinicalServiceAccountsEnabled);
                        SetPatientAccount(professionalService);
                        break;
                    case ProfessionalServiceDisplayMode.Edit:
                        LoadProfessionalServiceInEditMode(professionalService);
                        RaisePropertyChanged(() => IsSpecialConsiderationEnabled);
                        RaisePropertyChanged(() => IsClinicalServiceAccountsEnabled);
                        break;
                }
                if (displayMode != ProfessionalServiceDisplayMode.None)
                {
                    LoadProfessionalServiceDetails(professionalService);
                }
                // Lets save and cancel commands re-evaluate whether they can run now that the mode
                // or service has changed.
                EventManager.Publish(new ProfessionalServiceSaveCancelCanExecuteChangedEvent());
            }
            else
            {
                // Clearing the displayed id makes a later Display of any service, including the
                // same one, load the page again.
                _displayedProfessionalService = Guid.Empty;
                IsLoadingPanelVisible = false;
                base.LoadProfessionalService(professionalService, displayMode, clearDirtyFlags);
            }
        }

        /// <summary>
        /// When a workflow is active, the stashed payload for that workflow replaces the base
        /// request payload if it is non-blank. Payload is read right after Publish, so only a value
        /// a subscriber sets during the Publish call is picked up.
        /// </summary>
        protected override ProfessionalServiceInputParamDataContract GetProfessionalServiceInput(ProfessionalServiceOperation operation)
        {
            ProfessionalServiceInputParamDataContract validationRequest = base.GetProfessionalServiceInput(operation);
            if (ViewModelFactory.ApplicationContext.ActiveWorkflow != null)
            {
                var stashDataDocument = new StashDataDocumentProfessionalServiceEvent
                {
                    WorkflowInstanceId = ViewModelFactory.ApplicationContext.ActiveWorkflow.InstanceId,
                    RetrieveMode = true,
                    ProcessPayload = true
                };
                EventManager.Publish(stashDataDocument);
                if (!string.IsNullOrWhiteSpace(stashDataDocument.Payload))
                {
                    validationRequest.Payload = stashDataDocument.Payload;
                }
            }
            return validationRequest;
        }

        /// <summary>
        /// Marshals to the UI thread. The native browser is hidden while there is a load error or
        /// the loading panel is up, and shown otherwise. An error also stops the applet timer so it
        /// cannot elapse later for the failed load.
        /// </summary>
        protected override void UpdateBrowserRegion()
        {
            Dispatcher.LaunchInUiThread(() =>
            {
                if (EoWebBrowser != null)
                {
                    if (HasLoadError || IsLoadingPanelVisible)
                    {
                        EoWebBrowser.HideBrowser();
                    }
                    else
                    {
                        EoWebBrowser.ShowBrowser();
                    }
                }

                if (HasLoadError)
                {
                    _initializeAppletTimer.Stop();
                }
            }, DispatcherPriority.Normal);
        }

        #endregion

        // launch methode：LoadProfessionalServiceInEditMode->LoadVigilanceWebPage

        #region Vigilance Browser methode

        private void CheckLoadVigilanceWebPage()
        {
            // Needs both an address and a control. The running load is stopped, and Stop then
            // Start restarts the full timer interval, so the timeout always counts from this
            // navigation.
            if (WebAddress != null && EoVigilancePortalWebBrowser != null)
            {
                EoVigilancePortalWebBrowser.WebView.StopLoad();
                _initializeAppletTimer.Stop();
                _initializeAppletTimer.Start();
                EoWebBrowserUtility.Navigate(EoVigilancePortalWebBrowser, WebAddress);
            }
        }

        /// <summary>
        /// Loads the vigilance web page.
        /// </summary>
        /// <param name="professionalService">The professional service to load.</param>
        private void LoadVigilanceWebPage(ProfessionalServiceDataContract professionalService)
        {
            try
            {
                // Recorded first, so completion handlers read the service that was requested last.
                ProfessionalServiceToUpdate = professionalService;

                // Tracking starts only when no error is flagged and no service is loading. A
                // second call during a load keeps the first id, so OnVigilanceLoadingDataComplete
                // can notice the mismatch and reload.
                if (!HasLoadError && _professionalServiceLoadingInVigilance == Guid.Empty) // EntityDataContract.Empty (Guid.Empty)
                {
                    _professionalServiceLoadingInVigilance = professionalService.UniqueId;
                    IsWebPageLoading = true;
                    IsLoadingPanelVisible = true;
                }
                // Navigation happens on every call, even when tracking did not start.
                CheckLoadVigilanceWebPage();
                // The published event carries this view model's null service type together with
                // the service's own source.
                EventManager.Publish<DisplayProfessionalServiceEvent>(new DisplayProfessionalServiceEvent
                {
                    ServiceType = ProfessionalServiceType,
                    ProfessionalServiceSource = professionalService.ProfessionalServiceSource
                });

            }
            catch (Exception loadWebPageException)
            {
                // Failures flag the load error and are logged as diagnostics instead of
                // propagating to the caller.
                HasLoadError = true;
                LogMessageToDiagnostic(loadWebPageException);
            }
        }

        /// <summary>
        /// Called after each finished navigation. Display mode packages the service payload
        /// directly. Create and Edit send data only if the controller has already returned input
        /// for the service now loading; otherwise GetProfessionalServiceDataCallback sends it on
        /// arrival. Edit also runs EditProfessionalServiceCallback once the data is in.
        /// </summary>
        protected void EoLoadCompletedAction()
        {
            IsWebPageLoading = false;
            switch (ViewDisplayMode)
            {
                case ProfessionalServiceDisplayMode.Display:
                    if (ProfessionalServiceToUpdate != null)
                    {
                        // Marking the service as displayed lets StartDisplayProfessionalService
                        // skip reloading it.
                        _displayedProfessionalService = ProfessionalServiceToUpdate.UniqueId;
                        var vigilancePackage = BuildVigilancePackageForDisplay(ProfessionalServiceToUpdate.Payload);
                        EoLoadVigilanceDataInBrowser(vigilancePackage);
                    }
                    break;
                case ProfessionalServiceDisplayMode.Create:
                case ProfessionalServiceDisplayMode.Edit:
                    // Service data is already loaded, we just need to load the data in the browser.
                    if (_professionalServiceEditDataContext != null &&
                        _professionalServiceEditDataContext.UniqueId == _loadingProfessionalServiceUniqueId &&
                        _professionalServiceEditDataContext.Input != null)
                    {
                        EoLoadVigilanceDataInBrowser(_professionalServiceEditDataContext.Input,
                            ViewDisplayMode == ProfessionalServiceDisplayMode.Edit ? (Action)EditProfessionalServiceCallback : null);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Escapes text for embedding in a single- or double-quoted JavaScript string literal.
        /// Backslashes are escaped first so that the ones added later are not doubled: a'b\c
        /// becomes a\'b\\c. Null and empty come back unchanged, and a null then interpolates as
        /// empty text.
        /// </summary>
        private static string EscapeScriptValue(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            return value.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\"", "\\\"").Replace("\r", "\\r").Replace("\n", "\\n");
        }

        /// <summary>
        /// Replays saved form answers into the page for claim-only services that do not come from
        /// the clinical services portal. It builds jQuery and Knockout statements from the
        /// service's formulary section items and runs them through eval. Values are escaped before
        /// being placed in string literals.
        /// </summary>
        private void EditProfessionalServiceCallback()
        {
            if (ProfessionalServiceToUpdate == null)
            {
                return;
            }

            if (ProfessionalServiceToUpdate.ProfessionalServiceSource != ProfessionalServiceSource.ClinicalServicesPortal && ProfessionalServiceToUpdate.Subtype == ProfessionalServiceSubtype.InterventionClaimOnlyRxAutomation)
            {

                // The subtype to claim decides both the element id to click (its Code) and which
                // extra form fields are replayed.
                var subtypeDataContract = HardcodedCollections.GetProfessionalServiceSubtype(ProfessionalServiceToUpdate.SubtypeToClaim());
                var claimName = subtypeDataContract.Code;
                var claimReasonProlongation = ProfessionalServiceToUpdate.GetFormularySectionItem(null, "claimOnlyNbJoursProlongation");

                // Example: Code QC_006 with claimOnlyNbJoursProlongation of 3 gives the element id
                // QC_006_2. An empty or zero value keeps QC_006.
                if (claimName == "QC_006" && !string.IsNullOrEmpty(claimReasonProlongation) && int.Parse(claimReasonProlongation) > 0)
                {
                    claimName = claimName + "_2";
                }

                // Base script: steps back from the active disabled step, clicks the claim element
                // twice, and turns the claim button on by setting enabled and clearing disabled.
                var callBack = $@"$('li.disabled.active').prev().find('a').click();
                                             $('#{claimName}').click();
                                             $('#{claimName}').click();
                                             $('#btnReclamation button').prop('enabled', true);
                                             $('#btnReclamation button').prop('disabled', false);";

                // QC6 fills the prolongation days field and fires change so the page bindings see
                // the value. Nothing is added when the value is empty.
                if (subtypeDataContract.ProfessionalServiceSubtype == ProfessionalServiceSubtype.InterventionClaimOnlyRxAutomationQC6)
                {
                    if (!string.IsNullOrEmpty(claimReasonProlongation))
                    {
                        callBack += $@"
                                              $('div [id=claim_only_details] input').val('{EscapeScriptValue(claimReasonProlongation)}');
                                              $('div [id=claim_only_details] input').change();";
                    }
                }
                else if (subtypeDataContract.ProfessionalServiceSubtype == ProfessionalServiceSubtype.InterventionClaimOnlyRxAutomationQC2)
                {
                    // QC2 selects the stored service type option and fires change. It then clicks
                    // each input whose value starts with one of the stored provincial intervention
                    // codes.
                    callBack += $@"
                                              $('#type_service option[value=""{EscapeScriptValue(ProfessionalServiceToUpdate.GetFormularySectionItem("elementTypeServiceSelect\\item", "selectedOption"))}""]').attr('selected','selected');
                                              $('#type_service').change();";
                    var codeInterventionProvincialArray =
                        ProfessionalServiceToUpdate.GetFormularySectionItemArray(null, "codeInterventionProvincial");
                    foreach (var item in codeInterventionProvincialArray)
                    {
                        callBack += $@"$('input[value^=""{EscapeScriptValue(item)}""]').click();";
                    }
                }
                else if (subtypeDataContract.ProfessionalServiceSubtype == ProfessionalServiceSubtype.InterventionClaimOnlyRxAutomationQC3)
                {
                    // QC3 clicks the inputs whose values exactly match the stored evaluation
                    // choice and intervention code.
                    callBack += $@"
                                              $('input[value=""{EscapeScriptValue(ProfessionalServiceToUpdate.GetFormularySectionItem(@"elementEvaluationListCheckbox\item", "selectedChoice"))}""]').click();
                                              $('input[value=""{EscapeScriptValue(ProfessionalServiceToUpdate.GetFormularySectionItem(null, "interventionCode"))}""]').click();";
                }
                else if (subtypeDataContract.ProfessionalServiceSubtype == ProfessionalServiceSubtype.InterventionClaimOnlyRxAutomationRefusDIN)
                {

                    // Refusal reason: sets the motif select and its follow-up select. Once the
                    // details block is ready, it writes the refusal DIN, its label and the
                    // prescriber into the Knockout form model.
                    callBack += $@"
                                              $('#refus').val('{EscapeScriptValue(ProfessionalServiceToUpdate.GetFormularySectionItem(@"elementMotifSelect\item", "selectedOption"))}');
                                              $('#refus').change();";
                    callBack += $@"$('#claim_only_details .follow_select').val('{EscapeScriptValue(ProfessionalServiceToUpdate.GetFormularySectionItem(@"elementMotifSelect\item", "followAutre"))}');
                                              $('#claim_only_details .follow_select').change()";
                    callBack += $@"
                                              $('#claim_only_details').ready(function()
                                              {{
                                                  ko.contextFor($('#claim_only_details')[0]).$root.oFormulaire().dinRefusLabel('{EscapeScriptValue(ProfessionalServiceToUpdate.GetFormularySectionItem(null, "dinRefusLabel"))}')
                                                  ko.contextFor($('#claim_only_details')[0]).$root.oFormulaire().dinRefus('{EscapeScriptValue(ProfessionalServiceToUpdate.GetFormularySectionItem(null, "dinRefus"))}')                                            

                                                  ko.contextFor($('#claim_only_details')[0]).$root.oFormulaire().prescripteurLabel('{EscapeScriptValue(ProfessionalServiceToUpdate.GetFormularySectionItem(null, "prescripteurLabel"))}');
                                                  ko.contextFor($('#claim_only_details')[0]).$root.oFormulaire().prescripteurUniqueId('{EscapeScriptValue(ProfessionalServiceToUpdate.GetFormularySectionItem(null, "prescripteurUniqueId"))}');
                                             }})";

                }
                else if (subtypeDataContract.ProfessionalServiceSubtype == ProfessionalServiceSubtype.InterventionClaimOnlyRxAutomationQC4)
                {
                    // QC4 sets the analysis mode on the model and clicks its radio. Level 1, level
                    // 2 and, only when a stored precision exists, the level 2 precision are then
                    // set in nested 5 ms timeouts, each after the previous step. The prescriber is
                    // written once its search block is ready.
                    var niveau2Precision = ProfessionalServiceToUpdate.GetFormularySectionItem(@"oOpinionQc", "precision2Selected");
                    callBack += $@"
                                              ko.contextFor($('#OP_QC_Contexte')[0]).$parent.oFormulaire().oOpinionQc().selectedModeAnalyse('{EscapeScriptValue(ProfessionalServiceToUpdate.GetFormularySectionItem(@"oOpinionQc", "selectedModeAnalyse"))}');
                                              $('#OP_QC_Contexte input[value={EscapeScriptValue(ProfessionalServiceToUpdate.GetFormularySectionItem(@"oOpinionQc", "selectedModeAnalyse"))}]').click(); 

                                              setTimeout(function(){{          
                                                                    ko.contextFor($('#OP_QC_Contexte')[0]).$parent.oFormulaire().oOpinionQc().niveau1Selected('{EscapeScriptValue(ProfessionalServiceToUpdate.GetFormularySectionItem(@"oOpinionQc", "niveau1Selected"))}');
                                                                    setTimeout(function(){{ 
                                                                                        ko.contextFor($('#OP_QC_Contexte')[0]).$parent.oFormulaire().oOpinionQc().niveau2Selected('{EscapeScriptValue(ProfessionalServiceToUpdate.GetFormularySectionItem(@"oOpinionQc", "niveau2Selected"))}');

                                                                                        if ({ (string.IsNullOrEmpty(niveau2Precision) ? "false":"true") })
                                                                                        {{
                                                                                            setTimeout(function(){{ 
                                                                                                                    ko.contextFor($('#OP_QC_Contexte')[0]).$parent.oFormulaire().oOpinionQc().precision2Selected('{(string.IsNullOrEmpty(niveau2Precision) ? "empty" : EscapeScriptValue(niveau2Precision))}');
                                                                                                                    }}, 5);           
                                                                                        }}
                                                                                        }}, 5);                                                                        
                                                                    }}, 5);"; 

                    callBack += $@"
                                              $('#OP_QC_Contexte #prescripteurSearchOpinion').ready(function()
                                              {{
                                                  ko.contextFor($('#OP_QC_Contexte #prescripteurSearchOpinion')[0]).$root.oFormulaire().prescripteurLabel('{EscapeScriptValue(ProfessionalServiceToUpdate.GetFormularySectionItem(null, "prescripteurLabel"))}');
                                                  ko.contextFor($('#OP_QC_Contexte #prescripteurSearchOpinion')[0]).$root.oFormulaire().prescripteurUniqueId('{EscapeScriptValue(ProfessionalServiceToUpdate.GetFormularySectionItem(null, "prescripteurUniqueId"))}');
                                              }})";
                }
                // Exceptions raised here reach the try block of TryCallingInitializeApplet, which
                // invokes this callback, and are logged there.
                EoInvokeScript(EoVigilancePortalWebBrowser.WebView, "eval", callBack);
            }

            // Independent of the claim block: an added-document intervention only re-enables the
            // documentation button.
            if (ProfessionalServiceToUpdate.ProfessionalServiceSource != ProfessionalServiceSource.ClinicalServicesPortal && ProfessionalServiceToUpdate.Subtype == ProfessionalServiceSubtype.InterventionDocumentationAjoutDocument)
            {
                var callBack = "$('#btnDocumentation').attr('disabled', false)";
                EoInvokeScript(EoVigilancePortalWebBrowser.WebView, "eval", callBack);
            }
        }
        /// <summary>
        /// Loads the page only when another service is on display. Showing the same service again
        /// leaves the page as it is.
        /// </summary>
        protected void StartDisplayProfessionalService(ProfessionalServiceDataContract professionalService)
        {
            if (_displayedProfessionalService != professionalService.UniqueId)
            {
                LoadVigilanceWebPage(professionalService);
            }
        }

        /// <summary>
        /// Requires an active patient, whose id becomes the request's patient. It starts both the
        /// page load and the controller fetch, unless the cached edit data already belongs to this
        /// service; in that case nothing is reloaded.
        /// </summary>
        protected void LoadProfessionalServiceInEditMode(ProfessionalServiceDataContract professionalService)
        {
            Guid professionalActiveId = ViewModelFactory.ApplicationContext.ActivePatient != null ? ViewModelFactory.ApplicationContext.ActivePatient.UniqueId : Guid.Empty;

            if (professionalActiveId == Guid.Empty)
            {
                return;
            }
            // Forgets the displayed service, so switching back to Display reloads the page.
            _displayedProfessionalService = Guid.Empty;
            if (IsServerLoadingData || IsWebPageLoading)
            {
                // Mobile Web Browser closed while loading data, case ignored (delegate still active in navigate url).
                return;
            }
            // Special considerations load when moving to a different service inside a workflow
            // update.
            if (_loadingProfessionalServiceUniqueId != professionalService.UniqueId && IsInWorkflowUpdateProfessional(professionalService))
            {
                LoadSpecialConsideration(professionalService);
            }
            _loadingProfessionalServiceUniqueId = professionalService.UniqueId;

            if (_professionalServiceEditDataContext == null ||
                _professionalServiceEditDataContext.UniqueId != professionalService.UniqueId)
            {
                LoadVigilanceWebPage(professionalService);

                // Clearing the cached input means that a LoadCompleted arriving before the
                // controller answers sends nothing. The push is then left to
                // GetProfessionalServiceDataCallback.
                IsServerLoadingData = true;
                _professionalServiceEditDataContext = null;
                string payload = professionalService.Payload;

                // A non-blank stashed payload for the active workflow takes precedence over the
                // service's stored payload.
                if (ViewModelFactory.ApplicationContext.ActiveWorkflow != null)
                {
                    var stashDataDocument = new StashDataDocumentProfessionalServiceEvent
                    {
                        WorkflowInstanceId = ViewModelFactory.ApplicationContext.ActiveWorkflow.InstanceId,
                        RetrieveMode = true,
                        ProcessPayload = true
                    };
                    EventManager.Publish(stashDataDocument);
                    if (!string.IsNullOrWhiteSpace(stashDataDocument.Payload))
                    {
                        payload = stashDataDocument.Payload;
                    }
                }

                // GetProfessionalServiceDataCallback and OnVigilanceLoadingDataComplete compare
                // against this id. A later load for another service replaces it, so stale answers
                // are dropped.
                _professionalServiceLoadingInVigilance = professionalService.UniqueId;

                // Operation is Creation when there is no payload and Modification otherwise. Type
                // falls back from the service's type to this view model's type, which is null
                // here, and then to the enum's default value.
                Controller.GetProfessionalServiceInput(new ProfessionalServiceInputParamDataContract
                {
                    UniqueId = professionalService.UniqueId,
                    Type = professionalService.Type ?? (ProfessionalServiceType ?? default(ProfessionalServiceType)),
                    Source = ProfessionalServiceSource,
                    Operation = payload == null ? ProfessionalServiceOperation.Creation : ProfessionalServiceOperation.Modification,
                    Patient = new DataContractBase(professionalActiveId),
                    SelectedPrescriptionServices = ProfessionalServiceToUpdate?.SelectedPrescriptionServices,
                    SelectedElectronicPrescriptionServices = ProfessionalServiceToUpdate?.SelectedElectronicPrescriptionServices,
                    Payload = payload
                }, GetProfessionalServiceDataCallback);
            }
        }

        private void GetProfessionalServiceDataCallback(ProfessionalServiceInputDataContract professionalServiceEditData)
        {
            // Clears the server flag for any answer, but keeps and sends the input only if it
            // belongs to the service still being loaded. While the page is still loading, the
            // input is kept for EoLoadCompletedAction to send.
            IsServerLoadingData = false;
            if (_professionalServiceLoadingInVigilance == professionalServiceEditData.UniqueId)
            {
                _professionalServiceEditDataContext = professionalServiceEditData;

                if (!IsWebPageLoading)
                {
                    Action callEvalScriptComplete = null;

                    if (ViewDisplayMode == ProfessionalServiceDisplayMode.Edit)
                    {
                        callEvalScriptComplete = EditProfessionalServiceCallback;
                    }
                    EoLoadVigilanceDataInBrowser(professionalServiceEditData.Input, callEvalScriptComplete);
                }
            }
        }

        private void EoLoadVigilanceDataInBrowser(string vigilanceData, System.Action callback = null)
        {
            // Returns when there is no control. Otherwise it hops to a background task and
            // straight back to the UI thread at Background priority. The first attempt, with a
            // retry count of zero, thus runs after pending higher-priority UI work.
            if (EoVigilancePortalWebBrowser == null)
            {
                return;
            }

            TaskManager.StartNew((taskParamete) =>
            {
                Dispatcher.LaunchInUiThread(() =>
                {
                    TryCallingInitializeApplet(vigilanceData, 0, callback);
                }, DispatcherPriority.Background);
            }, new TaskParameter());
        }

        protected override void InitializeFromWorkflowDataContext(IWorkflowDataContext workflowDataContext)
        {
            // Shows the loading panel before the base initialization runs.
            IsLoadingPanelVisible = true;
            base.InitializeFromWorkflowDataContext(workflowDataContext);
        }
        #endregion

        #region Javascript Methods for Vigilance

        public void TryCallingInitializeApplet(string vigilanceData, int retryCount, Action callback = null)
        {
            // Sends data only when the WebView can run script and the page reports
            // serviceCliniqueViewModel as defined. It then installs the callback function,
            // registers it by name and calls InitializeApplet, in that order, so page events
            // raised during initialization reach WebViewJsCallback. The completion callback runs
            // only if no load error is flagged.
            try
            {
                var webViewCanEvalScript = EoVigilancePortalWebBrowser.WebView.CanEvalScript;
                if (webViewCanEvalScript)
                {
                    object result = EoInvokeScript(EoVigilancePortalWebBrowser.WebView, "eval", CheckVigilanceInitializedSnipped);
                    webViewCanEvalScript = result != null && result is bool && (bool)result;
                }
                if (webViewCanEvalScript)
                {
                    EoInvokeScript(EoVigilancePortalWebBrowser.WebView, "eval", InjectEventCallBack);
                    EoInvokeScript(EoVigilancePortalWebBrowser.WebView, "AddEventListenerStr", EoEventTriggerMethod);
                    EoInvokeScript(EoVigilancePortalWebBrowser.WebView, "InitializeApplet", vigilanceData);

                    if (!HasLoadError)
                    {
                        callback?.Invoke();
                    }
                }
                else if (++retryCount < LoadWaitRetryCount)
                {
                    TaskManager.StartNew(taskParamete =>
                    {
                        Thread.Sleep(retryCount * RetryDelai);
                        Action lambdaAction = () =>
                        {
                            TryCallingInitializeApplet(vigilanceData, retryCount, callback);
                        };
                        Dispatcher.LaunchInUiThread(lambdaAction, DispatcherPriority.Background);
                    }, new TaskParameter());
                }
                else
                {
                    // Flags the error and raises the change notification explicitly after the last
                    // failed attempt.
                    HasLoadError = true;
                    RaisePropertyChanged(() => HasLoadError);
                }
            }
            catch (Exception exception)
            {
                // Script errors, including those thrown by the completion callback, flag the error
                // and are logged.
                HasLoadError = true;
                ApplicationLogger.LogError(exception, ErrorCode.InternalPharmacyError, ViewModelFactory.UserContextManager.Current);
            }
        }

        /// <summary>
        /// Invokes the script.
        /// </summary>
        /// <param name="webView">The web view.</param>
        /// <param name="scriptName">The script name.</param>
        /// <param name="args">The arguments needed to execute the script.</param>
        /// <returns>The script result, or null if the script could not be evaluated; after repeated failures an error is thrown.</returns>
        public object EoInvokeScript(WebView webView, string scriptName, params object[] args)
        {
            // Up to three attempts under the shared lock. When script cannot run, each attempt
            // counts and is followed by a sleep of 100, 200, then 300 ms before null is returned.
            // Exceptions count the same way, but the third is replaced by a new exception naming
            // the script and its first argument.
            var nbOfRetry = 0;
            lock (EoScriptNavigationLock)
            {
                while (nbOfRetry < 3)
                {
                    try
                    {
                        if (webView.CanEvalScript)
                        {
                            return webView.InvokeFunction(scriptName, args);
                        }
                        else
                        {
                            nbOfRetry++;
                        }
                    }
                    catch (Exception)
                    {
                        nbOfRetry++;
                        if (nbOfRetry >= 3)
                        {
                            // The patient entry is stripped from the first argument before its
                            // text goes into the exception message. With no arguments, the args
                            // part of the message is empty.
                            var faxDiv = args.Length > 0 ? EoWebBrowserExtension.RemoveJsonEntity(args[0].ToString(), "patient") : string.Empty;
                            throw new Exception($"scriptName:{scriptName} args:{faxDiv}");
                        }
                    }
                    Thread.Sleep(nbOfRetry * RetryDelai);
                }
            }
            return null;
        }
        #endregion 

        #region Vigilance Custom Codes

        public void WebView_RequestPermissions(object sender, RequestPermissionEventArgs e) 
        {
            // Grants every permission request this handler receives.
            e.Allow();
        }
        #endregion

        #region Vigilance Callback
        private void OnGetProfessionalServiceForStashEvent(GetProfessionalServiceForStashEvent obj)
        {
            // Answers a stash request only when this source is the active one, the edited service
            // comes from RxAutomation and the page can run script. Tab is sent, then SaveProgress
            // is invoked with its errors ignored. The stash context is set only during that call,
            // so a saveExtrant raised within it becomes stash data.
            if (ActualProfessionalServiceSource != ProfessionalServiceSource)
            {
                return;
            }
            if (ProfessionalServiceToUpdate == null || ProfessionalServiceToUpdate.ProfessionalServiceSource != ProfessionalServiceSource.RxAutomation)
            {
                return;
            }
            if (EoVigilancePortalWebBrowser != null && EoVigilancePortalWebBrowser.WebView != null && GetUri != null && EoVigilancePortalWebBrowser.WebView.CanEvalScript)
            {
                try
                {
                    _stashworkflowDataContext = obj.StashworkflowDataContext;
                  EoVigilancePortalWebBrowser.WebView.SendKeyEvent(true, KeyCode.Tab);
                  try
                    {
                        EoInvokeScript(EoVigilancePortalWebBrowser.WebView, "SaveProgress");
                    }
                    catch
                    {
                    }
                }
                finally
                {
                    _stashworkflowDataContext = null;
                }
            }
        }

        public void WebViewJsCallback(object sender, JSExtInvokeArgs e)
        {
            // Entry point for calls from the injected EoEventTriggerMethod. The first argument is
            // the event name and the second its JSON text; missing arguments become empty strings
            // and unknown names are ignored.
            if (e.FunctionName == EventCallback)
            {
                string output = string.Empty, parameter = string.Empty;
                if (e.Arguments.Length != 0)
                {
                    parameter = e.Arguments[0].ToString();
                }
                if (e.Arguments.Length > 1)
                {
                    output = e.Arguments[1].ToString();
                }
                switch (parameter)
                {
                    case LoadingComplete:
                        this.OnVigilanceLoadingDataComplete();
                        return;
                    case ValidationIntrant:
                        // Fatal validation codes are reported only outside a stash request, so
                        // saving progress for a workflow never raises the error display.
                        if ((output.Contains(FatalState1001) || output.Contains(FatalState1002) || output.Contains(FatalState1003)) && _stashworkflowDataContext == null)
                        {
                            this.HandleInvokeScriptError(new Exception("InitializeApplet"), output);
                        }
                        return;
                    case SaveEvent:
                        // A printedOnly service status cancels the service instead of saving it.
                        // Otherwise, a normal save publishes the output with special
                        // considerations and the account (null when none is chosen), then clears
                        // the dirty flags. During a stash request, the output is instead stored
                        // for the workflow instance.
                        if (ExtractStatus(output) == "printedOnly")
                        {
                            this.EventManager.Publish<CancelProfessionalServiceEvent>(new CancelProfessionalServiceEvent());
                        }
                        else if (_stashworkflowDataContext == null)
                        {
                            this.EventManager.Publish<SaveProfessionalServiceEvent>(new SaveProfessionalServiceEvent
                            {
                                ProfessionalServiceOutput = output,
                                ProfessionalServiceSource = ProfessionalServiceSource.RxAutomation,
                                SpecialConsiderations = SpecialConsiderations,
                                Account = ClinicalServiceAccount == null ? null : new DataContractBase(ClinicalServiceAccount ?? default(Guid))
                            });
                            RaisePropertyChanged(() => IsSpecialConsiderationEnabled);
                            RaisePropertyChanged(() => IsClinicalServiceAccountsEnabled);
                            this.ClearDirtyFlags();
                        }
                        else
                        {
                            this.EventManager.Publish(new StashDataDocumentProfessionalServiceEvent
                            {
                                WorkflowInstanceId = _stashworkflowDataContext.InstanceId,
                                RetrieveMode = false,
                                ProcessPayload = true,
                                Payload = output
                            });
                            return;
                        }
                        return;
                    case LoadingError:
                        // Frees the loading slot and stops the timeout so the error is reported
                        // once and a Retry can start a new tracked load.
                        _professionalServiceLoadingInVigilance = Guid.Empty;
                        _initializeAppletTimer.Stop();
                        this.HandleInvokeScriptError(new Exception(output));
                        return;
                    case SendFaxEvent:
                        // Fax work is deferred, so this page callback returns before the page
                        // content is read.
                        SendFax(output);
                        break;
                    default:
                        return;
                }
            }
        }

        private void OnVigilanceLoadingDataComplete()
        {
            // If ProfessionalServiceToUpdate changed while the page was loading, the slot is freed
            // and the current service reloaded. Otherwise the panel is hidden, the slot freed and
            // the timeout stopped.
            if (_professionalServiceLoadingInVigilance != ProfessionalServiceToUpdate.UniqueId)
            {
                _professionalServiceLoadingInVigilance = Guid.Empty;
                LoadVigilanceWebPage(ProfessionalServiceToUpdate);
            }
            else
            {
                IsLoadingPanelVisible = false;
                _professionalServiceLoadingInVigilance = Guid.Empty;
                _initializeAppletTimer.Stop();
            }
        }

        private void OnPrintProfessionalServiceEvent(PrintProfessionalServiceEvent obj)
        {
            // Clicks the page's print button, if there is one, through the EoWebBrowser
            // abstraction. Newlines are removed before the script is evaluated.
            var jsToExecute = @"var divButton = document.getElementById('printButton');
                                if (divButton)
                                {
                                    divButton.click();
                                }

                                ";
            jsToExecute = jsToExecute.Replace(Environment.NewLine, string.Empty);
            EoWebBrowser.EvalScript(jsToExecute);
        }
        #endregion
        #region Fax Methods
        private void SendFax(string output)
        {
            // Runs the actual fax work later on the UI thread at Background priority, using the
            // WebView that is current at that moment.
            TaskManager.StartNew((taskParameter) =>
            {
                Action lambdaAction = () =>
                {
                    SendFax(output, EoVigilancePortalWebBrowser.WebView);
                };
                Dispatcher.LaunchInUiThread(lambdaAction, DispatcherPriority.Background);
            }, new TaskParameter());
        }

        /// <summary>
        /// Reads the fax content of the page, generates one PDF per prescriber and publishes the resulting fax message items.
        /// </summary>
        /// <param name="output">傳送出來的JSON檔，Vigilance內提供收件者的資訊</param>
        /// <param name="webView">The web view that holds the fax content.</param>
        private void SendFax(string output, WebView webView)
        {
            // Needs fax enabled and a base URI. It reads the fax wrapper's inner HTML, finds every
            // prescriber element id in it and fetches each element's outer HTML on the UI thread.
            // It then shows the communication window and builds one PDF per prescriber on a
            // background task.
            if (!IsFaxEnabled)
            {
                return;
            }
            if (webView != null && GetUri != null && GetUri() != null)
            {
                // 獲取傳真華姨生成的div內容
                var jsToExecute = @"var wrapperFaxDiv = document.getElementById('wrapperFaxDiv');
                                        var result = '';
                                        if (wrapperFaxDiv)
                                        {
                                            result = wrapperFaxDiv.innerHTML;
                                        }

                                        result;
                                        ";

                jsToExecute = jsToExecute.Replace(Environment.NewLine, string.Empty);
                var faxOutput = EoVigilancePortalWebBrowser.WebView.EvalScript(jsToExecute) as string;

                // Nothing is faxed when the page has no wrapperFaxDiv, because the script then
                // yields an empty string.
                if (faxOutput == null || string.IsNullOrEmpty(faxOutput))
                {
                    return;
                }

                // 翻譯傳真華姨生成的div內容，尋找出所有faxPrescripteurGUID，通常一張表生成有所有faxPrescripteurGUID的排列；
                var faxPrescripteurIdSequence = Regex.Matches(faxOutput, @"id=""faxPrescripteur(?i)[0-9A-F]{8}[-]?(?:[0-9A-F]{4}[-]?){3}[0-9A-F]{12}")
                    .Cast<Match>().Select(m => m.Value).ToList();

                // Uri(base, ".") resolves to the directory of the page address. For
                // .../Services-Cliniques/index.html it gives .../Services-Cliniques/.
                var baseUri = new Uri(GetUri(), ".");

                var messageItems = new List<MessageItem>();

                // Gets credentials.
                AuthorizationHeader authorizationHeader;
                if (ViewModelFactory.UserContextManager != null && ViewModelFactory.UserContextManager.GetCredentialToken() != null)
                {
                    authorizationHeader = this.GetAuthorizationHeader();
                }
                else
                {
                    // No credential found, do not generate PDF.
                    return;
                }
                if (authorizationHeader == null || authorizationHeader.HeaderValue == null)
                {
                    return;
                }

                // The header text is the header type, a space, and the base64 of the header value.
                // It is sent when downloading the template and with every PDF converter request.
                var authorizationHeaderString = $"{authorizationHeader.HeaderType} {Convert.ToBase64String(authorizationHeader.HeaderValue)}";

                // Captured now on the UI thread, because the background task publishes it later.
                var patient = ViewModelFactory.ApplicationContext != null ? ViewModelFactory.ApplicationContext.ActivePatient : null;

                var faxPrescriberHtmls = new List<(string faxPrescripteurId, string faxPrescriber)>();
                // 根據faxPrescripteurGUID以找到div的內容，然後、临时储存在暂存器里
                foreach (var faxPrescripteurId in faxPrescripteurIdSequence)
                {
                    if (!string.IsNullOrEmpty(faxPrescripteurId) && faxPrescripteurId.Length > 4)
                    {
                        // Removes the four-character id=" prefix, leaving faxPrescripteur plus the
                        // GUID. Both getElementById and ExtractPrescriberInformation expect that
                        // element id.
                        var guid = faxPrescripteurId.Substring(4);

                        // The id is concatenated into a single-quoted string. The regex limits it
                        // to letters, digits and dashes.
                        jsToExecute = @"var prescriber = document.getElementById('" + guid + @"');
                                            var result = '';
                                            if (prescriber)
                                            {
                                                result = prescriber.outerHTML;
                                            }

                                            result;
                                            ";
                        jsToExecute = jsToExecute.Replace(Environment.NewLine, string.Empty);
                        var faxPrescriberHtmlBuffer = EoVigilancePortalWebBrowser.WebView.EvalScript(jsToExecute);

                        if (faxPrescriberHtmlBuffer != null)
                        {
                            var faxPrescriberHtml = faxPrescriberHtmlBuffer as string;
                            if (faxPrescriberHtml != null && !string.IsNullOrWhiteSpace(faxPrescriberHtml))
                            {
                                faxPrescriberHtmls.Add((guid, faxPrescriberHtml));
                            }
                        }
                    }
                }

                // Shown before PDF generation starts, while the background task below does the
                // conversion.
                EventManager.Publish<ShowCommunicationWindowEvent>(new ShowCommunicationWindowEvent
                {
                    CommunicationMessage = CommunicationMessage.VigilanceFax
                });

                // PDF Generation.
                TaskManager.StartNew((taskParameter) =>
                {
                    // 根據上面準備好的全部div內容，做出每一個單獨的PDF
                    foreach (var faxPrescriberHtmlPair in faxPrescriberHtmls)
                    {
                        var faxPrescripteurId = faxPrescriberHtmlPair.faxPrescripteurId;
                        var faxPrescriberHtml = faxPrescriberHtmlPair.faxPrescriber;

                        // The cached fax.html text has its <!--ContentSection--> marker replaced
                        // by one prescriber's HTML. It is converted with the page directory as
                        // base, so relative resources resolve against the portal.
                        var result = Wrapper(baseUri, authorizationHeaderString);
                        var pdfHtml = result.Replace("<!--ContentSection-->", faxPrescriberHtml);

                        IHtmlToPdfConverter htmlToPdfConverter = this.HtmlToPdfConverter;
                        // The same base-class converter is used for every prescriber. The
                        // Authorization header is added again each time and kept for follow-up
                        // requests.
                        htmlToPdfConverter.AddHttpRequestHeaders("Authorization", authorizationHeaderString);
                        htmlToPdfConverter.SetPersistentHttpRequestHeaders(true);

                        var pdfFile = htmlToPdfConverter.ConvertHtml(pdfHtml, baseUri.AbsoluteUri);

                        if (pdfFile != null)
                        {
                            // The recipient number and cover-page flag come from the page's JSON
                            // output. A prescriber missing from that output still gets an item,
                            // with a null number and no custom cover page.
                            ExtractPrescriberInformation(output, faxPrescripteurId, out string faxNumber, out bool customFaxCoverPage);

                            // 最後把PDF跟這個人的基本資料組合在一起，成爲一個MessageItem
                            messageItems.Add(new MessageItem()
                            {
                                RecipientNumber = faxNumber,
                                CustomFaxCoverPage = customFaxCoverPage,
                                File = pdfFile
                            });
                        }
                    }

                    // When no PDF is produced, a single empty item is published, so the published
                    // list is never empty.
                    if (messageItems.Count == 0)
                    {
                        messageItems.Add(new MessageItem());
                    }

                    EventManager.Publish(new SendCommunicationMessageItemsEvent
                    {
                        MessageItems = messageItems,
                        Patient = patient
                    });
                }, new TaskParameter());
            }
        }

        /// <summary>
        /// Extracts the prescriber information.
        /// </summary>
        /// <param name="output">The webpage output used to extract the JSON prescriber list.</param>
        /// <param name="prescriber">Prescriber information that contains the prescriber id.</param>
        /// <param name="faxNumber">The target fax number used to get the specific fax number.</param>
        /// <param name="customFaxCoverPage">Whether a custom coverpage should be used or not.</param>
        private static void ExtractPrescriberInformation(string output, string prescriber, out string faxNumber, out bool customFaxCoverPage)
        {
            // Returns null and false for empty input, for an id shorter than 51 characters (15 for
            // faxPrescripteur plus a 36-character dashed GUID), for an empty list or for no
            // matching intervenantId. Ids are compared as Guid values, and the first matching
            // entry supplies fax and faxCoverPage.
            faxNumber = null;
            customFaxCoverPage = false;
            if (string.IsNullOrEmpty(output) || string.IsNullOrEmpty(prescriber) || prescriber.Length < 51)
            {
                return;
            }

            var prescriberList = DataInterchangeFormatConverter.ToExpandoEnumerable(output).ToList();
            if (!prescriberList.Any())
            {
                return;
            }

            Guid prescriberId;
            if (Guid.TryParse(prescriber.Substring(15), out prescriberId))
            {
                foreach (var dynamicFaxPrescriber in prescriberList)
                {
                    var prescriberGuid = string.Empty;
                    dynamicFaxPrescriber.TryGetValue("intervenantId", out prescriberGuid);

                    var prescriberGuidId = Guid.Empty;
                    Guid.TryParse(prescriberGuid, out prescriberGuidId);

                    if (prescriberGuidId == prescriberId)
                    {
                        dynamicFaxPrescriber.TryGetValue("fax", out faxNumber);

                        dynamicFaxPrescriber.TryGetValue("faxCoverPage", out customFaxCoverPage);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Wrappers the specified base URI.
        /// </summary>
        /// <param name="baseUri">The base URI.</param>
        /// <param name="authorizationHeader">The authorization header.</param>
        /// <returns>The retour string from reading documents.</returns>
        private static string Wrapper(Uri baseUri, string authorizationHeader)
        {
            // Downloads fax.html next to the base URI on the first call only. Later calls ignore
            // both arguments and return the cached text. A failed download throws and leaves the
            // cache null, so the next call tries again.
            if (_wrapper == null)
            {
                using (WebClient wrapperClient = new WebClient())
                {
                    wrapperClient.Headers.Add(HttpRequestHeader.Authorization, authorizationHeader);
                    Uri wrapperUri = new Uri(baseUri, "fax.html");
                    _wrapper = wrapperClient.DownloadString(wrapperUri);
                }
            }

            return _wrapper;
        }

        /// <summary>
        /// Extracts the status.
        /// </summary>
        /// <param name="output">The output.</param>
        /// <returns>The status string.</returns>
        private static string ExtractStatus(string output)
        {
            // Reads service.status from the save output, or returns an empty string when there is
            // no service object. Example: {"service":{"status":"printedOnly"}} yields printedOnly,
            // which makes WebViewJsCallback cancel instead of save.
            var jsonResult = DataInterchangeFormatConverter.ToExpando(output);
            ExpandoObject jsonResultService;
            jsonResult.TryGetValue("service", out jsonResultService);
            if (jsonResultService != null)
            {
                string serviceStatus;
                jsonResultService.TryGetValue("status", out serviceStatus);
                return serviceStatus;
            }
            return string.Empty;
        }

        #endregion

        public override void HandleDirtyFlag(string propertyName)
        {
            // Dirty tracking is forwarded to the base only during a workflow update of the current
            // service and only while no account is loading. Changes made by the account load
            // therefore do not mark the service as modified.
            if (IsInWorkflowUpdateProfessional(ProfessionalServiceToUpdate) && !_loadingAccount)
            {
                base.HandleDirtyFlag(propertyName);
            }
        }

        public string ValidationReponse { get; set; }

    }
}
