/*
 * Shows either a product monograph or a patient counselling leaflet for one prescription service
 * in a modal window, using the browser from the RxVigilanceViewModel base. The constructor keeps
 * the monograph type and contract, sets the title and subscribes to two close-triggering events.
 * InitializeViewModel hooks the base close events and loads the page. Every close path ends in
 * CloseWindow, which closes the window, unhooks the handlers, disposes and unsubscribes. On a
 * language change the title is rebuilt.
 */
using System;
using System.Globalization;
using System.Threading;
using Infrastructure.Common;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Vigilance.Enum;
using Pharmacy.Presentation.Module.ProfessionalService.Resources;
using Pharmacy.Presentation.PrismEvent;
using Infrastructure.Workflow.Client.Interface.Prescription;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModels;
using Pharmacy.Presentation.Views.Interface;
using Pharmacy.Presentation.Workflow;

namespace Pharmacy.Presentation.Module.ProfessionalService.ViewModels
{
    public class MonographViewModel : RxVigilanceViewModel
    {
        #region Non-public attributes
        // ReSharper disable InconsistentNaming
        readonly MonographType _monographType;
        readonly PrescriptionServiceDataContract _prescriptionServiceDataContract;
        bool _includeAuxiliarySheetByDefault;
        /// <summary>
        /// Set as soon as a close starts. CloseView returns early when it is set, so several close
        /// requests lead to only one CloseWindow and one Dispose.
        /// </summary>
        bool _isClosing;
        string _windowTitle;
        // ReSharper restore InconsistentNaming
        #endregion

        #region Public properties
        public IClosableWindow ModalWindow { get; set; }

        public string WindowTitle
        {
            get => _windowTitle;
            set
            {
                _windowTitle = value;
                RaisePropertyChanged(() => WindowTitle);
            }
        }
        #endregion

        #region Constructor
        public MonographViewModel(System.Func<Infrastructure.Proxy.IProfessionalServiceSimpleClient> controllerFactory, Func<IWorkflowClientController> workflowClientControllerFactory,
           Func<IPrintSheetWorkflowProxy> printSheetWorkflowProxyFactory, MonographType monographType, PrescriptionServiceDataContract prescriptionServiceDataContract,
           bool includeAuxiliarySheetByDefault, IBrowserViewModel browserViewModel) : base(controllerFactory, workflowClientControllerFactory, printSheetWorkflowProxyFactory, browserViewModel)
        {
            _monographType = monographType;
            _prescriptionServiceDataContract = prescriptionServiceDataContract;
            _includeAuxiliarySheetByDefault = includeAuxiliarySheetByDefault;

            // The contract and its Common part are dereferenced here, so a null contract makes
            // construction throw.
            WindowTitle = GetFormattedWindowTitle(monographType, prescriptionServiceDataContract.Common.ProductIdentifier);

            // Both subscriptions stay live until CloseWindow. Selecting a prescription service or
            // a MonographCloseEvent closes this window, with stopLoading set to true.
            EventManager.Subscribe<PrescriptionServiceSelectionEvent>(OnPrescriptionServiceSelection);
            EventManager.Subscribe<MonographCloseEvent>(OnMonographClose);
        }
        #endregion

        #region Public methods
        public void InitializeViewModel()
        {
            AddActivityMessage?.Invoke("InitializeViewModel");
            BrowserViewModel.ShowPopOut = false;
            BrowserViewModel.EnablePopOut = false;

            // These handlers are removed again in CloseWindow, so a view model that is initialized
            // once is unhooked once.
            CloseEvent += OnCloseView;
            CloseAfterPrint += OnCloseAfterPrint;

            switch (_monographType)
            {
                case MonographType.Product:
                    LoadProductMonographPage(_prescriptionServiceDataContract, false);
                    break;
                default:
                    LoadPatientLeafletPage(_prescriptionServiceDataContract, _includeAuxiliarySheetByDefault, false);
                    break;
            }
        }

        private void OnCloseAfterPrint(object sender, DisplayCounsellingSheetResponseDataContract displayCounsellingSheetResponse = null)
        {
            AddActivityMessage?.Invoke("OnCloseAfterPrint");
            // A close after printing passes true and the print response to the window, and it
            // closes directly instead of going through CloseView.
            _isClosing = true;
            CloseWindow(true, displayCounsellingSheetResponse);
        }

        private void OnCloseView(object sender, EventArgs e)
        {
            AddActivityMessage?.Invoke("OnCloseView");
            CloseView(false);
        }

        /// <summary>
        /// The product identifier is formatted into a culture-dependent resource string: the
        /// product-monograph title for Product, and the counselling-sheet title for every other
        /// type.
        /// </summary>
        static string GetFormattedWindowTitle(MonographType monographType, string productIdentifier)
        {
            return monographType == MonographType.Product
                ? String.Format(Global.TitleProductMonograph, productIdentifier)
                : String.Format(Global.TitleCounsellingSheet, productIdentifier);
        }

        /// <summary>
        /// Runs the wait on a background task so the UI thread is not blocked. With stopLoading
        /// true, navigation is cancelled first. The task then polls IsLoading every 250 ms and
        /// closes on the UI thread once loading has stopped. If IsLoading stays true, the window
        /// stays open.
        /// </summary>
        public void CloseView(bool stopLoading)
        {
            if (_isClosing)
            {
                return;
            }

            _isClosing = true;
            // Captured by the task and extended with one timestamped line per poll. For example,
            // two polls give three lines, and they are logged together later.
            var activityToLog = DateTime.Now.ToLongTimeString() + "/CloseView" + (stopLoading ? " with stopLoading" : "");

            TaskManager.StartNewWithNoContext(() =>
            {
                if (stopLoading)
                {
                    BrowserViewModel.CancelNavigation();
                }

                while (BrowserViewModel.IsLoading)
                {
                    activityToLog = activityToLog + Environment.NewLine + DateTime.Now.ToLongTimeString() + "/WaitIsLoading";
                    Thread.Sleep(250);
                }

                // The close is marshalled back to the UI thread because CloseWindow closes the
                // window and disposes the view model.
                Dispatcher.LaunchInUiThread(() =>
                {
                    if (!string.IsNullOrEmpty(activityToLog))
                    {
                        AddActivityMessage?.Invoke(activityToLog);
                    }
                    AddActivityMessage?.Invoke("LaunchInUiThread Close");
                    CloseWindow(false, null);
                });
            });
        }

        /// <summary>
        /// Closes the window, then removes handlers and subscriptions around Dispose so no later
        /// event reaches the disposed view model.
        /// </summary>
        private void CloseWindow(bool callComplete, DisplayCounsellingSheetResponseDataContract displayCounsellingSheetResponse)
        {
            // Passes false and null when called from CloseView, and true with the print response
            // when called from OnCloseAfterPrint.
            ModalWindow.Close(callComplete, displayCounsellingSheetResponse);
            CloseEvent -= OnCloseView;
            CloseAfterPrint -= OnCloseAfterPrint;
            Dispose();
            EventManager.Unsubscribe<PrescriptionServiceSelectionEvent>(OnPrescriptionServiceSelection);
            EventManager.Unsubscribe<MonographCloseEvent>(OnMonographClose);
        }

        private void OnPrescriptionServiceSelection(PrescriptionServiceSelectionEvent e)
        {
            CloseView(true);
        }

        private void OnMonographClose(MonographCloseEvent e)
        {
            CloseView(true);
        }
        #endregion

        #region Overriden methods
        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);
            // The title comes from resource strings, so it is rebuilt after the base class has
            // applied the new culture.
            WindowTitle = GetFormattedWindowTitle(_monographType, _prescriptionServiceDataContract.Common.ProductIdentifier);
        }
        #endregion
    }
}
