#region Imports

using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq.Expressions;
using System.Threading;
using EO.Wpf;
using Infrastructure.Client.Security;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Pharmacy.Common.Helper;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Patient.Enum;
using Pharmacy.DataContract.TorsaTro;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.Common;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.Workflow;
using Microsoft.Practices.Prism.PubSubEvents;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.Module.Patient.Views;
using Pharmacy.Presentation.Views.Interface;
using System.Windows;
using System.Xml;
using System.Windows.Controls;
using Pharmacy.Presentation.Helpers;
using System.Reflection;
using UserControl = System.Windows.Controls.UserControl;
using Unity;
using EO.WebBrowser;

#endregion

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary>
    /// View model of a Pre-Authorized refill
    /// </summary>
    public class PatientPreAuthorizedRefillsViewModel : CompositeViewModel
    {
        #region Private fields

        private readonly Lazy<IApplicationLogger> _applicationLogger;
        private PatientDataContract _currentPatient;
        private string _currentProfile;
        private WebControl _eoWebBrowser;
        private readonly Lazy<IWorkflowClientController> _workflowClientController;
        private readonly Lazy<ITorsaTroController> _torsaTroController;
        private readonly Lazy<IPatientModuleController> _patientController;
        private readonly PatientPreAuthorizedRefillsBrowserModel _browserModel;
        private bool _isLoaded;
        private bool _isLoading;
        private WebAddress _webAddress;

        #endregion

        #region Accessors

        /// <summary>
        /// Application logger
        /// </summary>
        private IApplicationLogger ApplicationLogger
        {
            get { return _applicationLogger.Value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="workflowClientController"></param>
        /// <param name="patientController"></param>
        /// <param name="torsaTroController"></param>
        /// <param name="applicationLogger"></param>
        public PatientPreAuthorizedRefillsViewModel(Func<IWorkflowClientController> workflowClientController,
            Func<IPatientModuleController> patientController, Func<ITorsaTroController> torsaTroController,
            Func<IApplicationLogger> applicationLogger)
            : base(typeof(PatientPreAuthorizedRefillsViewModel).Name)
        {
            _workflowClientController = new Lazy<IWorkflowClientController>(workflowClientController);
            _patientController = new Lazy<IPatientModuleController>(patientController);
            _torsaTroController = new Lazy<ITorsaTroController>(torsaTroController);
            _browserModel = new PatientPreAuthorizedRefillsBrowserModel(this);
            _applicationLogger = new Lazy<IApplicationLogger>(applicationLogger);
        }

        #endregion

        #region Public properties

        /// <summary>
        /// The modal's dialog parent
        /// </summary>
        public IClosableWindow ModalWindow { get; set; }

        /// <summary>
        /// EO Web browser
        /// </summary>
        public WebControl EoWebBrowser
        {
            get { return _eoWebBrowser; }
            set { _eoWebBrowser = value; }
        }

        #endregion

        #region Protected properties

        /// <summary>
        /// Exposes the (Lazy) Workflow client controller
        /// </summary>
        protected IWorkflowClientController WorkflowClientController
        {
            get { return _workflowClientController.Value; }
        }

        /// <summary>
        /// Exposes the (Lazy) TorsaTro controller
        /// </summary>
        protected ITorsaTroController TorsaTroController
        {
            get { return _torsaTroController.Value; }
        }

        /// <summary>
        /// Exposes the (Lazy) Patient controller
        /// </summary>
        protected IPatientModuleController PatientController
        {
            get { return _patientController.Value; }
        }

        #endregion

        #region Public actions

        /// <summary>
        /// Patient Pre-Authorized Refills browser actions
        /// </summary>
        public PatientPreAuthorizedRefillsBrowserModel BrowserModel
        {
            get { return _browserModel; }
        }

        #endregion

        #region Private properties

        /// <summary>
        /// Pre-Authorized Refills URL
        /// </summary>
        private string PreAuthorizedRefillsUrl
        {
            get { return ViewModelFactory.ApplicationContext.GetConfiguration<string>(ConfigurationProperty.TorsaTroPreAuthorizedRefillsPortalUrl); }
        }

        #endregion

        /// <summary>
        /// Triggered when the browser is loaded
        /// The event must be catched in the code behind because the object EoWebBrowser is null
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnBrowserLoaded(object sender, LoadCompletedEventArgs e)
        {
            // The load-completed event also fires for about:blank; only the real portal page,
            // reached while a load is pending, marks the page as loaded and pushes the profile.
            if (WebAddress.Address != WebAddress.AboutBlank.Address && IsLoading)
            {
                IsLoading = false;
                IsLoaded = true;
                InitializeProfile();
            }
        }

        /// <summary>
        /// Indicates if the view model loaded its data
        /// </summary>
        public bool IsLoaded
        {
            get { return _isLoaded; }
            set
            {
                if (_isLoaded != value)
                {
                    _isLoaded = value;
                    RaisePropertyChanged(() => IsLoaded);
                }
            }
        }

        /// <summary>
        /// Indicates if we are in the process of loading data
        /// </summary>
        public bool IsLoading
        {
            get { return _isLoading; }
            set
            {
                if (_isLoading != value)
                {
                    _isLoading = value;
                    RaisePropertyChanged(() => IsLoading);
                }
            }
        }

        #region Address

        /// <summary>
        /// Absolute URI of the document currently displayed in the EO Web browser
        /// </summary>
        public WebAddress WebAddress
        {
            get { return _webAddress; }
            private set
            {
                _webAddress = value;
                RaisePropertyChanged(() => WebAddress);
            }
        }

        /// <summary>
        /// Refresh the Web browser
        /// </summary>
        /// <param name="torsaTroAuthorization">TorsaTro Authorization</param>
        private void RefreshBrowser(TorsaTroAuthorizationDataContract torsaTroAuthorization)
        {
            // Any culture name starting with "fr" (for example fr-CA) selects the French portal;
            // every other culture falls back to English.
            var language = ViewModelFactory.ApplicationContext.ActiveCultureName.StartsWith("fr", StringComparison.OrdinalIgnoreCase) ? "fr" : "en";
            var webAddress = new WebAddress
            {
                Address = Pharmacy.Presentation.Common.EoWebBrowserExtension.Combine(PreAuthorizedRefillsUrl, "Services", language, "Synchronization", "Index") + "?version=5",
                AuthorizationHeader = new AuthorizationHeader(AuthorizationHeader.AuthorizationType.Basic,
                                                              torsaTroAuthorization.Authorization)
            };
            WebAddress = webAddress;
        }

        /// <summary>
        /// Load the Pre-Authorized Refills page
        /// </summary>
        private void LoadPage()
        {
            // IsLoading must be true when the page completes, otherwise OnBrowserLoaded ignores it
            // and the profile is never pushed.
            IsLoaded = false;
            IsLoading = true;
            // The address is only set once an authorization is available; RefreshBrowser receives
            // it and builds the basic authorization header.
            TorsaTroController.RunWithAuthorization(RefreshBrowser);
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Post-load
        /// </summary>
        protected override void OnLoad()
        {
            base.OnLoad();

            // To do when the window is displayed again (and not loaded)
            if (IsLoaded)
            {
                LoadPatient();
                return;
            }

            // Attach the events of the window
            if (ModalWindow is PatientPreAuthorizedRefillsView window)
            {
                // Events are attached only on the first load, so handlers are not registered twice
                // when the window is shown again.
                window.AttachEvents();
            }

            LoadPatient();
            // The patient is requested before the page so that the profile can be ready by the
            // time the page finishes loading; whichever finishes last pushes it.
            LoadPage();
        }

        /// <summary>
        /// Called when the application becomes inactive
        /// </summary>
        /// <param name="e">Application inactive event</param>
        public override void OnApplicationInactive(ApplicationInactiveEvent e)
        {
            base.OnApplicationInactive(e);

            // Marking the page as not loaded makes the next OnLoad reload the portal page instead
            // of only refreshing the patient.
            IsLoaded = false;
        }

        /// <summary>
        /// Called when the language changes
        /// </summary>
        /// <param name="culture">The culture linked to the new language</param>
        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);

            // The page must be reloaded in the new language, so the next OnLoad goes through the
            // full load path.
            IsLoaded = false;
        }

        #endregion

        #region Javascript

        /// <summary>
        /// Initialize the profile of the Web page (and load it)
        /// </summary>
        private void InitializeProfile()
        {
            // The profile can only be pushed once the portal page is loaded; calls made earlier
            // are dropped and OnBrowserLoaded pushes it again when the page finishes.
            if (IsLoading || !IsLoaded)
            {
                return;
            }

            var attempt = 0;
            var success = false;
            Exception exception = null;
            // Up to 3 attempts with a 2 second pause after each failure, so a page that never
            // answers blocks the calling thread for about 6 seconds before the error is logged.
            while (!success && attempt < 3)
            {
                try
                {
                    // _currentProfile may still be an empty string here when the prescriptions
                    // have not arrived yet or building the profile failed; LoadPatientCallback
                    // calls this again once it is set.
                    EoWebBrowser.WebView.InvokeFunction("initializeProfile", _currentProfile);
                    success = true;
                }
                catch (Exception e)
                {
                    attempt++;
                    Thread.Sleep(2000);
                    exception = e;
                }
            }

            // Only the last exception is logged, once, after all attempts fail.
            if (!success && exception != null)
            {
                ApplicationLogger.LogError(exception, ErrorCode.JsInterpreter, ViewModelFactory.UserContextManager.Current);
            }
        }

        #endregion

        #region Patient

        /// <summary>
        /// Load the active patient
        /// </summary>
        private void LoadPatient()
        {
            // With no active patient, the previous patient and profile are kept as they are.
            if (ViewModelFactory.ApplicationContext.ActivePatient == null)
                return;
            _currentPatient = ViewModelFactory.ApplicationContext.ActivePatient;
            _currentProfile = string.Empty;
            // The profile is rebuilt asynchronously; until the callback runs, the page only ever
            // sees an empty profile.
            PatientController.GetLastPrescriptionServiceListAsync(_currentPatient.UniqueId, true, LoadPatientCallback);
        }

        /// <summary>
        /// Callback of the LoadPatient method
        /// </summary>
        /// <param name="prescriptions">Last pharmacy prescriptions</param>
        private void LoadPatientCallback(LastPrescriptionServicesDataContract prescriptions)
        {
            // The callback can arrive after the browser is gone or before it exists, or with no
            // patient loaded; in those cases nothing is pushed.
            if (EoWebBrowser == null || EoWebBrowser.WebView == null || _currentPatient == null)
                return;
            // Cleared first so that a failure below leaves an empty profile rather than one from
            // an earlier patient.
            _currentProfile = string.Empty;
            try
            {
                // Any failure while building the profile is logged as a decryption error and the
                // page still receives the (empty) profile through the finally block.
                _currentProfile = PreAuthorizedRefillsHelper.GetPreAuthorizedRefillsProfile(_currentPatient, prescriptions, ViewModelFactory.ApplicationContext.ActiveUser.TimeZoneInfo);
            }
            catch (Exception e)
            {
                ApplicationLogger.LogError(e, ErrorCode.DecryptionError, ViewModelFactory.UserContextManager.Current);
            }
            finally
            {
                InitializeProfile();
            }
        }

        #endregion

        #region Browser model

        /// <summary>
        /// Actions of the Pre-Authorized Refills browser
        /// </summary>
        public sealed class PatientPreAuthorizedRefillsBrowserModel
        {
            /// <summary>
            /// View model
            /// </summary>
            private readonly PatientPreAuthorizedRefillsViewModel _viewModel;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="viewModel">Pre-Authorized Refills view model</param>
            public PatientPreAuthorizedRefillsBrowserModel(PatientPreAuthorizedRefillsViewModel viewModel)
            {
                _viewModel = viewModel;
            }

            /// <summary>
            /// Cancel the pre-authorized refill
            /// </summary>
            public void Cancel()
            {
                // Cancel only closes the window and starts no workflow.
                _viewModel.Close();
            }

            /// <summary>
            /// Save the pre-authorized refill
            /// </summary>
            /// <param name="result">Result of the pre-authorized refill</param>
            public void Save(string result)
            {
                _viewModel.Save(result);
            }

            /// <summary>
            /// Refuse the pre-authorized refill
            /// </summary>
            public void Refuse()
            {
                _viewModel.ChangePreAuthorizedRefillStatus(PreAuthorizedRefillAction.Decline);
            }

            /// <summary>
            /// Stop the pre-authorized refill
            /// </summary>
            public void Stop()
            {
                _viewModel.ChangePreAuthorizedRefillStatus(PreAuthorizedRefillAction.Stop);
            }

            /// <summary>
            /// Pause the pre-authorized refill
            /// </summary>
            public void Pause()
            {
                _viewModel.ChangePreAuthorizedRefillStatus(PreAuthorizedRefillAction.Pause);
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Close the window
        /// </summary>
        private void Close()
        {
            // Closing with a null counselling sheet response.
            ModalWindow?.Close(true, null);
        }

        /// <summary>
        /// Change the pre-authorized refill status
        /// </summary>
        /// <param name="action">New status of the pre-authorized refill</param>
        private void ChangePreAuthorizedRefillStatus(PreAuthorizedRefillAction action)
        {
            var preAuthorizedRefills = new WorkflowPreAuthorizedRefillsDataContract
            {
                Action = action,
                PatientUniqueId = ViewModelFactory.ApplicationContext.ActivePatient.UniqueId
            };
            StartPreAuthorizedRefillsWorkflow(preAuthorizedRefills);
        }

        /// <summary>
        /// Save the pre-authorized refill
        /// </summary>
        /// <param name="result">Result of the modal</param>
        private void Save(string result)
        {
            // The portal's result string is turned into the workflow data for the patient that is
            // active when saving.
            var preAuthorizedRefills= PreAuthorizedRefillsHelper.GetPreAuthorizedRefillsListResult(result);
            preAuthorizedRefills.PatientUniqueId = ViewModelFactory.ApplicationContext.ActivePatient.UniqueId;
            StartPreAuthorizedRefillsWorkflow(preAuthorizedRefills);
        }

        /// <summary>
        /// Start the pre-authorized refill workflow
        /// </summary>
        /// <param name="preAuthorizedRefills">Pre-Authorized refills</param>
        private void StartPreAuthorizedRefillsWorkflow(WorkflowPreAuthorizedRefillsDataContract preAuthorizedRefills)
        {
            // The window is closed before the workflow starts, so the workflow runs without the
            // portal page still open.
            Close();
            WorkflowClientController.StartPreAuthorizedRefillsWorkflow(preAuthorizedRefills);
        }

        #endregion
    }
}
