/*
 * Hosts a web page listing pre-authorized refills inside an EO web control, and carries out the
 * actions exposed through the nested browser model. Loading asks the TorsaTro controller to run
 * RefreshBrowser with an authorization, which publishes a WebAddress carrying a Basic
 * authorization header. When the page finishes loading, WebBrowserLoadCompleted checks for the
 * page's reload script function and retries the load once if it is missing. Later visits call that
 * script function instead of loading the whole page again. The profile, program, renew and cancel
 * handlers open patient workflows; when the patient no longer exists, they delete its
 * pre-authorization and refresh the list.
 */
using EO.WebBrowser;
using Infrastructure.Client.Security;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.TorsaTro;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModel.Resources;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Pharmacy.Presentation.Common;
using Pharmacy.Presentation.Workflow;
using Pharmacy.Common.Helper;

namespace Pharmacy.Presentation.Module.Transaction.CompositeViewModels
{
    public class PreAuthorizedRefillsListViewModel : CompositeViewModel
    {
        /// <summary>
        /// A thin COM-visible forwarder whose public methods only delegate to the owning view
        /// model, so those handlers can stay private there.
        /// </summary>
        [ComVisible(true)]
        public sealed class PreAuthorizedRefillsListBrowserModel
        {
            private readonly PreAuthorizedRefillsListViewModel _viewModel;

            public PreAuthorizedRefillsListBrowserModel(PreAuthorizedRefillsListViewModel viewModel)
            {
                _viewModel = viewModel;
            }

            /// <summary>
            /// 5.12.4 LoadProfile(string patientOid)
            /// </summary>
            /// <param name="patientOid"></param>
            /// <returns></returns>
            public string LoadProfile(string patientOid)
            {
                return _viewModel.LoadProfile(patientOid);
            }

            /// <summary>
            /// 5.12.5 TVisualiser le dossier du patient
            /// </summary>
            /// <param name="patientOid"></param>
            public void ViewProfile(string patientOid)
            {
                _viewModel.ViewProfile(patientOid);
            }

            /// <summary>
            /// 5.12.6 Visualiser le programme
            /// </summary>
            /// <param name="patientOid"></param>
            public void ViewProgram(string patientOid)
            {
                _viewModel.ViewProgram(patientOid);
            }

            /// <summary>
            /// 5.12.7 Renouveler un médicament
            /// </summary>
            /// <param name="result"></param>
            public void Renew(string result)
            {
                _viewModel.Renew(result);
            }

            /// <summary>
            /// 5.12.8 Fermer la fenêtre
            /// </summary>
            public void Cancel()
            {
                _viewModel.Close();
            }
        }

        /// <summary>
        /// Set only when a load starts from the unloaded state. It allows exactly one automatic
        /// retry if the loaded page lacks the reload function.
        /// </summary>
        private bool _automaticallyReloadIfScriptNotPresent;
        private readonly Lazy<IApplicationLogger> _applicationLogger;
        private readonly Lazy<IWorkflowClientController> _workflowClientController;
        private readonly Lazy<ITorsaTroController> _torsaTroController;
        private readonly Lazy<IPatientModuleController> _patientController;
        private readonly PreAuthorizedRefillsListBrowserModel _browserModel;
        private bool _isLoaded;
        private bool _isLoading;
        private double _webBrowserHeight;
        private WebAddress _webAddress;
        private IApplicationLogger ApplicationLogger => _applicationLogger.Value;

        /// <summary>
        /// Each Func is wrapped in Lazy, so no controller or logger is created until first used.
        /// The refresh command reruns the full page load.
        /// </summary>
        public PreAuthorizedRefillsListViewModel(Func<IWorkflowClientController> workflowClientController, Func<IPatientModuleController> patientController, Func<ITorsaTroController> torsaTroController, Func<IApplicationLogger> applicationLogger) : base(typeof(PreAuthorizedRefillsListViewModel).Name)
        {
            _workflowClientController = new Lazy<IWorkflowClientController>(workflowClientController);
            _patientController = new Lazy<IPatientModuleController>(patientController);
            _torsaTroController = new Lazy<ITorsaTroController>(torsaTroController);
            _browserModel = new PreAuthorizedRefillsListBrowserModel(this);
            _applicationLogger = new Lazy<IApplicationLogger>(applicationLogger);
            RefreshCommand = new DelegateCommand(() => { LoadPage(); });
        }

        public DelegateCommand RefreshCommand { get; private set; }

        public EO.Wpf.WebControl WebControl { get; set; }

        protected IWorkflowClientController WorkflowClientController
        {
            get { return _workflowClientController.Value; }
        }

        protected ITorsaTroController TorsaTroController
        {
            get { return _torsaTroController.Value; }
        }

        protected IPatientModuleController PatientController
        {
            get { return _patientController.Value; }
        }

        public PreAuthorizedRefillsListBrowserModel BrowserModel => _browserModel;

        /// <summary>
        /// The base portal URL is read from configuration on each access.
        /// </summary>
        private string PreAuthorizedRefillsUrl => ViewModelFactory.ApplicationContext.GetConfiguration<string>(ConfigurationProperty.TorsaTroPreAuthorizedRefillsPortalUrl);

        public void WebBrowserLoadCompleted(WebView webView)
        {
            try
            {
                // Asks the page whether a global reload function exists, and converts EvalScript's
                // result to a boolean.
                var result = Convert.ToBoolean(webView.EvalScript("typeof(reload) === 'function'"));
                // Example: OnLoad from the unloaded state sets the flag, and the first load lacks
                // reload, so the flag is cleared and LoadPage runs again. If the second load also
                // lacks it, the flag is now false and the page is marked loaded anyway.
                if (!result && _automaticallyReloadIfScriptNotPresent)
                {
                    _automaticallyReloadIfScriptNotPresent = false;
                    LoadPage();
                    return;
                }
            }
            catch
            {
                
            }

            // Script evaluation errors are ignored, and the load is treated as complete. NaN,
            // WPF's value for an automatically sized height, replaces the 0 set by LoadPage.
            WebBrowserHeight = double.NaN;
            IsLoading = false;
            IsLoaded = true;
        }

        public bool IsLoaded
        {
            get { return _isLoaded; }
            set
            {
                // Equal values return early, so no redundant PropertyChanged is raised. IsLoading
                // and WebBrowserHeight follow the same pattern.
                if (_isLoaded == value)
                {
                    return;
                }
                _isLoaded = value;
                RaisePropertyChanged(() => IsLoaded);
            }
        }

        public bool IsLoading
        {
            get { return _isLoading; }
            set
            {
                if(_isLoading==value)
                {
                    return;
                }
                _isLoading = value;
                RaisePropertyChanged(()=>IsLoading);
            }
        }

        public double WebBrowserHeight
        {
            get { return _webBrowserHeight; }
            set
            {
                if(_webBrowserHeight==value)
                {
                    return;
                }
                _webBrowserHeight = value;
                RaisePropertyChanged(()=>WebBrowserHeight);
            }
        }

        public WebAddress WebAddress
        {
            get { return _webAddress; }
            private set
            {
                // Unlike the other setters, this one has no equality check, so every assignment
                // notifies.
                _webAddress = value;
                RaisePropertyChanged(() => WebAddress);
            }
        }

        private void RefreshBrowser(TorsaTroAuthorizationDataContract torsaTroAuthorization)
        {
            // Any culture name starting with fr, such as fr-CA, selects the French page; every
            // other culture selects English.
            var lang = ViewModelFactory.ApplicationContext.ActiveCultureName.StartsWith("fr", StringComparison.OrdinalIgnoreCase)
                ? "fr"
                : "en";
            // The segments Services, the language, Synchronization and List are combined onto the
            // configured base URL, followed by the fixed query version=5.
            var address = EoWebBrowserExtension.Combine(PreAuthorizedRefillsUrl, "Services", lang, "Synchronization", "List") + "?version=5";
            WebAddress = new WebAddress
                             {
                                 Address = address,
                                 AuthorizationHeader = new AuthorizationHeader(AuthorizationHeader.AuthorizationType.Basic, torsaTroAuthorization.Authorization),
                             };
        }

        private void LoadPage()
        {
            // Resets the load state and collapses the browser to height 0, then asks the
            // controller to run RefreshBrowser with an authorization. WebBrowserLoadCompleted
            // later restores the height and the flags.
            IsLoaded = false;
            IsLoading = true;
            WebBrowserHeight = 0;
            TorsaTroController.RunWithAuthorization(RefreshBrowser);
        }

        protected override void OnLoad()
        {
            base.OnLoad();

            // An already loaded page is refreshed through its own script. Otherwise a full load
            // runs, with one automatic retry allowed.
            if (IsLoaded)
            {
                Reload();
            }
            else
            {
                _automaticallyReloadIfScriptNotPresent = true;
                LoadPage();
            }
        }

        public override void OnLanguageChange(CultureInfo culture)
        {
            // Clearing IsLoaded makes the next OnLoad do a full load in the new language, and a
            // visible view reloads at once.
            IsLoaded = false;
            if(Visible)
            {
                LoadPage();
            }
        }

        private void Reload()
        {
            // Without a WebView there is nothing to refresh, and the method returns without
            // loading.
            if (WebControl.WebView == null)
            {
                return;
            }
            try
            {
                WebControl.WebView.InvokeFunction("reload");
            }
            catch
            {
                // If the script call fails, for example because reload is missing, the whole page
                // is loaded again.
                LoadPage();
            }
        }

        /// <summary>
        /// 5.12.4 LoadProfile(string patientOid)
        /// </summary>
        /// <param name="patientOid"></param>
        /// <returns></returns>
        private string LoadProfile(string patientOid)
        {
            // patientOid must be Guid text, because new Guid throws otherwise. An active user must
            // be set, since its time zone is read directly.
            var serviceList = PatientController.GetLastPrescriptionServiceList(new Guid(patientOid), true);
            var userTimeZone = ViewModelFactory.ApplicationContext.ActiveUser.TimeZoneInfo;
            try
            {
                return PreAuthorizedRefillsHelper.GetPreAuthorizedRefillsProfile(null, serviceList, userTimeZone);
            }
            catch (OverflowException ex)
            {
                ApplicationLogger.LogError(ex, ErrorCode.PmsBl_TorsaTro_PatientLasServicesInvalidAgeManipulationError, ViewModelFactory.UserContextManager.Current);
                throw;
            }
        }

        /// <summary>
        /// 5.12.5 TVisualiser le dossier du patient
        /// </summary>
        /// <param name="patientOid"></param>
        private void ViewProfile(string patientOid)
        {
            // A patient missing locally ends the flow in CheckToStopPatientProgram instead of
            // opening the file.
            if (!TorsaTroController.IsPatientExists(Guid.Parse(patientOid)))
            {
                CheckToStopPatientProgram(Guid.Parse(patientOid));
                return;
            }

            // Opens the consultation showing the prescription, not the patient file.
            var consultationPatientFileParameter = new ConsultationPatientFileParameter(Guid.Parse(patientOid), true, false, false, null, null, null) { ShowPatientFile = false, ShowPrescription = true };
            WorkflowClientController.StartConsultationPatientFile(consultationPatientFileParameter);

        }

        /// <summary>
        /// 5.12.6 Visualiser le programme
        /// </summary>
        /// <param name="patientOid"></param>
        public void ViewProgram(string patientOid)
        {
            if (!TorsaTroController.IsPatientExists(Guid.Parse(patientOid)))
            {
                CheckToStopPatientProgram(Guid.Parse(patientOid));
                return;
            }
            // Same check as ViewProfile, but the consultation opens on the pre-authorized refills
            // section.
            var consultationPatientFileParameter = new ConsultationPatientFileParameter(Guid.Parse(patientOid), false, false, false, null, null, null) { ShowPreAuthorizedRefills = true };
            WorkflowClientController.StartConsultationPatientFile(consultationPatientFileParameter);
        }

        /// <summary>
        /// 5.12.7 Renouveler un médicament
        /// </summary>
        /// <param name="result"></param>
        private void Renew(string result)
        {
            // The result string is parsed into a data contract, which supplies the patient id for
            // the existence check.
            var datacontract = PreAuthorizedRefillsHelper.GetPreAuthorizedRefillsListResult(result);

            if (!TorsaTroController.IsPatientExists(datacontract.PatientUniqueId))
            {
                CheckToStopPatientProgram(datacontract.PatientUniqueId);
                return;
            }
            WorkflowClientController.StartPreAuthorizedRefillsWorkflow(datacontract);
            // The pending-refills notification is published only after the workflow has been
            // started.
            TorsaTroController.PublishPendingPreAuthorizedRefillsNotification();
        }

        /// <summary>
        /// 5.12.8 Fermer la fenêtre
        /// </summary>
        private void Close()
        {
            // Closing the list navigates to the patient search workflow.
            WorkflowClientController.StartSearchPatientFile(false);
        }

        private void CheckToStopPatientProgram(Guid patientUniqueId)
        {
            // Deletes the patient's pre-authorization, then reloads the page so the list no longer
            // shows that patient. Finally it tells the user the patient was not found.
            TorsaTroController.DeletePatientPreAuthorization(patientUniqueId);
            Reload();
            MessageBox.Show(ViewModel.Resources.PreAuthorizedRefillListViewModel.PatientNotFound, ViewModel.Resources.PreAuthorizedRefillListViewModel.Error);
        }
    }
}
