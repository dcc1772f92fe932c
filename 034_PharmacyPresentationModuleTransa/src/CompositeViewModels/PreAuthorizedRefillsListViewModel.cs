/*
 * Drives an embedded web page that lists pre-authorized refills and links that page back to the
 * pharmacy workflows. Loading resets the load flags and asks the TorsaTro controller to run
 * RefreshBrowser with an authorization. RefreshBrowser publishes a culture-specific address with a
 * Basic authorization header through WebAddress, and the view's load-completed callback then
 * clears IsLoading and sets IsLoaded. The nested browser model forwards page calls to private
 * methods that load a patient profile, open the consultation patient file, start the renewal
 * workflow or return to patient search. IsLoaded decides whether a later OnLoad reloads in place
 * or navigates again.
 */
using System;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using System.Runtime.InteropServices;
using Infrastructure.Client.Security;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Pharmacy.Common.Helper;
using Pharmacy.DataContract.TorsaTro;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.Common;
using Pharmacy.Presentation.Workflow;
using Pharmacy.Presentation.Composite;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Module.Transaction.CompositeViewModels
{
    public class PreAuthorizedRefillsListViewModel : CompositeViewModel
    {
        /// <summary>
        /// Each dependency is wrapped in Lazy, so its factory runs only on the first read of the
        /// matching property, not during construction.
        /// </summary>
        private readonly Lazy<IApplicationLogger> _applicationLogger;
        private readonly Lazy<IWorkflowClientController> _workflowClientController;
        private readonly Lazy<ITorsaTroController> _torsaTroController;
        private readonly Lazy<IPatientModuleController> _patientController;
        /// <summary>
        /// Created once in the constructor with a reference back to this instance, so its calls
        /// reach the private handlers below.
        /// </summary>
        private readonly PreAuthorizedRefillsListBrowserModel _browserModel;

        /// <summary>
        /// Stays true after a completed load until a language change or a new web view clears it,
        /// which makes OnLoad reload in place.
        /// </summary>
        private bool _isLoaded;
        private bool _isLoading;
        private double _webBrowserHeight;
        private WebAddress _webAddress;

        public EO.Wpf.WebControl WebControl { get; set; }

        private IApplicationLogger ApplicationLogger { get { return _applicationLogger.Value; } }

        public PreAuthorizedRefillsListViewModel(Func<IWorkflowClientController> workflowClientController, Func<IPatientModuleController> patientController, Func<ITorsaTroController> torsaTroController, Func<IApplicationLogger> applicationLogger)
            : base(typeof(PreAuthorizedRefillsListViewModel).Name)
        {
            _workflowClientController = new Lazy<IWorkflowClientController>(workflowClientController);
            _patientController = new Lazy<IPatientModuleController>(patientController);
            _torsaTroController = new Lazy<ITorsaTroController>(torsaTroController);
            _browserModel = new PreAuthorizedRefillsListBrowserModel(this);
            _applicationLogger = new Lazy<IApplicationLogger>(applicationLogger);
        }

        protected IWorkflowClientController WorkflowClientController { get { return _workflowClientController.Value; } }
        protected ITorsaTroController TorsaTroController { get { return _torsaTroController.Value; } }
        protected IPatientModuleController PatientController { get { return _patientController.Value; } }

        public PreAuthorizedRefillsListBrowserModel BrowserModel { get { return _browserModel; } }

        private string PreAuthorizedRefillsUrl { get { return ViewModelFactory.ApplicationContext.GetConfiguration<string>(ConfigurationProperty.TorsaTroPreAuthorizedRefillsPortalUrl); } }

        public void WebBrowserLoadCompleted()
        {
            // NaN replaces the zero height that LoadPage set while the page was loading.
            WebBrowserHeight = double.NaN;
            IsLoading = false;
            IsLoaded = true;
        }

        public bool IsLoaded
        {
            get
            {
                return _isLoaded;
            }
            set
            {
                // Assigning the current value returns early, so no change notification is raised.
                if(_isLoaded == value)
                {
                    return;
                }
                _isLoaded = value;
                RaisePropertyChanged(() => IsLoaded);
            }
        }

        public bool IsLoading
        {
            get
            {
                return _isLoading;
            }
            set
            {
                if(_isLoading == value)
                {
                    return;
                }
                _isLoading = value;
                RaisePropertyChanged(() => IsLoading);
            }
        }

        public double WebBrowserHeight
        {
            get
            {
                return _webBrowserHeight;
            }
            set
            {
                if(_webBrowserHeight == value)
                {
                    return;
                }
                _webBrowserHeight = value;
                RaisePropertyChanged(() => WebBrowserHeight);
            }
        }

        public WebAddress WebAddress
        {
            get
            {
                return _webAddress;
            }
            // Unlike the other setters, this one has no equality check and raises a notification
            // on every assignment.
            private set
            {
                _webAddress = value;
                RaisePropertyChanged(() => WebAddress);
            }
        }

        private void RefreshBrowser(TorsaTroAuthorizationDataContract torsaTroAuthorization)
        {
            // Only the language prefix is kept. For example, "fr-CA" gives "fr", while "en-US" or
            // "es-ES" both give "en".
            string culture = ViewModelFactory.ApplicationContext.ActiveCultureName.StartsWith("fr", StringComparison.OrdinalIgnoreCase) ? "fr" : "en";
            WebAddress = new WebAddress
            {
                Address = EoWebBrowserExtension.Combine(PreAuthorizedRefillsUrl, "Services", culture, "Synchronization", "List") + "?version=5",
                AuthorizationHeader = new AuthorizationHeader(AuthorizationHeader.AuthorizationType.Basic, torsaTroAuthorization.Authorization)
            };
        }

        /// <summary>
        /// Clears IsLoaded, sets IsLoading and collapses the height to 0 before the new address is
        /// requested, so the previous page state is not shown as loaded.
        /// </summary>
        private void LoadPage()
        {
            IsLoaded = false;
            IsLoading = true;
            WebBrowserHeight = 0;
            // The controller supplies the authorization contract that RefreshBrowser needs to
            // build the address and header.
            TorsaTroController.RunWithAuthorization(RefreshBrowser);
        }

        protected override void OnLoad()
        {
            base.OnLoad();
            // A page that has already loaded is asked to refresh itself rather than being
            // navigated again.
            if(IsLoaded)
            {
                Reload();
                return;
            }
            LoadPage();
        }

        public override void OnLanguageChange(System.Globalization.CultureInfo culture)
        {
            // Clearing the flag forces the next OnLoad to navigate again, so the address is
            // rebuilt with the new culture. A visible view reloads at once.
            IsLoaded = false;
            if(Visible)
            {
                LoadPage();
            }
        }

        private void Reload()
        {
            // Without a web view, nothing is reloaded and no full load is attempted either.
            if(WebControl.WebView == null)
            {
                return;
            }
            try
            {
                WebControl.WebView.InvokeFunction("reload");
            }
            catch
            {
                // If the page's reload function cannot be invoked, a full navigation with fresh
                // authorization is used instead.
                LoadPage();
            }
        }

        private string LoadProfile(string patientOid)
        {
            // The OID string must be a valid GUID, or the constructor throws before any profile is
            // built.
            LastPrescriptionServicesDataContract lastPrescriptionServicesDataContract = PatientController.GetLastPrescriptionServiceList(new Guid(patientOid), true);
            TimeZoneInfo timeZone = ViewModelFactory.ApplicationContext.ActiveUser.TimeZoneInfo;

            try
            {
                return PreAuthorizedRefillsHelper.GetPreAuthorizedRefillsProfile(null, lastPrescriptionServicesDataContract, timeZone);
            }
            catch(OverflowException ex)
            {
                // Overflows from date conversion in the active user's time zone are logged with a
                // dedicated error code. The bare throw then rethrows with the original stack
                // trace.
                ApplicationLogger.LogError(ex, ErrorCode.PreAuthorizedRefillsDateTimeOverflow, ViewModelFactory.UserContextManager.Current);
                throw;
            }
        }

        private void ViewProfile(string patientOid)
        {
            // ViewProfile and ViewProgram both open the consultation patient file. They differ in
            // the second constructor argument and in the section shown: prescriptions here,
            // pre-authorized refills in ViewProgram.
            ConsultationPatientFileParameter parameter = new ConsultationPatientFileParameter(Guid.Parse(patientOid), true, false, false, null)
            {
                ShowPatientFile = false,
                ShowPrescription = true
            };
            WorkflowClientController.StartConsultationPatientFile(parameter);
        }

        public void ViewProgram(string patientOid)
        {
            ConsultationPatientFileParameter parameter = new ConsultationPatientFileParameter(Guid.Parse(patientOid), false, false, false, null)
            {
                ShowPreAuthorizedRefills = true
            };
            WorkflowClientController.StartConsultationPatientFile(parameter);
        }

        private void Renew(string result)
        {
            // The page's result string is converted into a workflow contract before the renewal
            // workflow starts.
            WorkflowPreAuthorizedRefillsDataContract workflowPreAuthorizedRefillsDataContract = PreAuthorizedRefillsHelper.GetPreAuthorizedRefillsListResult(result);
            WorkflowClientController.StartPreAuthorizedRefillsWorkflow(workflowPreAuthorizedRefillsDataContract);

            // The pending-refills notification is published only after the workflow has been
            // started.
            TorsaTroController.PublishPendingPreAuthorizedRefillsNotification();
        }

        private void Close()
        {
            // Closing the list returns the user to patient search.
            WorkflowClientController.StartSearchPatientFile(false);
        }

        /// <summary>
        /// Marked COM-visible, so its public methods can be exposed as a scripting object. Each
        /// method forwards to the matching member of the owning view model, and Cancel maps to
        /// Close.
        /// </summary>
        [ComVisible(true)]
        public sealed class PreAuthorizedRefillsListBrowserModel
        {
            private readonly PreAuthorizedRefillsListViewModel _viewModel;

            public PreAuthorizedRefillsListBrowserModel(PreAuthorizedRefillsListViewModel viewModel)
            {
                _viewModel = viewModel;
            }

            public string LoadProfile(string patientOid)
            {
                return _viewModel.LoadProfile(patientOid);
            }

            public void ViewProfile(string patientOid)
            {
                _viewModel.ViewProfile(patientOid);
            }

            public void ViewProgram(string patientOid)
            {
                _viewModel.ViewProgram(patientOid);
            }

            public void Renew(string result)
            {
                _viewModel.Renew(result);
            }

            public void Cancel()
            {
                _viewModel.Close();
            }
        }
    }
}
