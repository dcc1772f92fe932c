/*
 * Runs the drug utilization review window. The constructor starts an asynchronous worker with the
 * request parameters. When the worker completes, its analysis input is posted to the RxVigilance
 * query viewer in an EO web view, and the web view's load callbacks either end the processing
 * state or route into error handling. The flags _processingDur, _hasLoadError and
 * _isShowingIntrant are shared state, and every setter re-announces all derived properties through
 * RefreshState. Errors fill the VigilanceError view model, whose LastAction restarts the worker. A
 * workflow, service or patient change stops the review and closes the modal window.
 */
using System;
using System.Linq.Expressions;
using System.Text;
using System.Windows.Threading;
using EO.Base;
using EO.Extensions;
using EO.WebBrowser;
using EO.Wpf;
using WebView = EO.WebBrowser.WebView;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.DUR;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Log.OperationLogger;
using Pharmacy.Presentation.Module.Prescription.Interface;
using Pharmacy.Presentation.Module.Prescription.ViewModels.Resources;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.Workflow.Event;
using Ixbenia.Data.Util;
using EventHandler = System.EventHandler;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    public class DurResultViewModel : ContainerViewModel
    {
        #region Private members
        
        /// <summary>
        /// Kept as the base interface so retries and OnAccept can use the same parameters the
        /// worker was started with.
        /// </summary>
        private readonly IDurRequestParameters _durRequestParameters;
        private readonly IDurAsyncWorker _durAsyncWorker;
        private EO.Wpf.WebControl _eoDurWebBrowser;
        /// <summary>
        /// Created once per instance and exposed through VigilanceError, so the error panel's
        /// buttons and messages persist across retries.
        /// </summary>
        private readonly DurVigilanceErrorViewModel _vigilanceError = new DurVigilanceErrorViewModel();

        /// <summary>
        /// At most one of these two casts is non-null. Both are null for a complete request, which
        /// makes ManagedError fall back to the plain offline message.
        /// </summary>
        private PartialDurRequestParameters _partialDurRequest;
        private CustomDurRequestParameters _customDurRequest;

        /// <summary>
        /// Holds the alerts from the last worker completion. OnLoadCompleted reads them to fill in
        /// a missing severity.
        /// </summary>
        private DURAlertsInfoContract _durAlerts;

        /// <summary>
        /// This lock is static, so post-data navigation is serialized across every
        /// DurResultViewModel instance and not just this one.
        /// </summary>
        private static readonly object DurResultNavigationLock = new object();

        #endregion

        public DurResultViewModel(IDurRequestParameters durRequestParameters, IDurAsyncWorker durAsyncWorker) 
            : base(typeof (DurResultViewModel).Name)
        {
            FailedToLoadResourceRaised = false;

            VigilanceError.CloseEvent += OnCloseVigilanceError;
            
            _durRequestParameters = durRequestParameters;
            _durAsyncWorker = durAsyncWorker;

            _partialDurRequest = _durRequestParameters as PartialDurRequestParameters;
            _customDurRequest = _durRequestParameters as CustomDurRequestParameters;

            // The stricter the blocking level, the more roles may override it: Level1 needs the
            // DUR level 1 role, Level2 also accepts level 2, Level3 also level 3. Any other level
            // is always accepted.
            AcceptAlertCommand = new DelegateCommand(OnAccept, () =>
            {
                // When the severity is unknown, accepting stays disabled. OnLoadCompleted may fill
                // in the severity later and then re-query this predicate. For example, a Level2
                // alert seen by a user who holds only the level 3 role returns false here.
                if ((_partialDurRequest == null) || (!_partialDurRequest.Severity.HasValue))
                {
                    return false;
                }

                switch (_partialDurRequest.Severity.Value)
                {
                    case VigilanceBlockingAlertLevel.Level1:
                        return ViewModelFactory.UserContextManager.HasCurrentUserRoleAccess(RoleAccessSignoff.DrugUtilizationReviewLevel1);
                    case VigilanceBlockingAlertLevel.Level2:
                        return ViewModelFactory.UserContextManager.HasCurrentUserRoleAccess(RoleAccessSignoff.DrugUtilizationReviewLevel1)
                               || ViewModelFactory.UserContextManager.HasCurrentUserRoleAccess(
                                   RoleAccessSignoff.DrugUtilizationReviewLevel2);
                    case VigilanceBlockingAlertLevel.Level3:
                        return ViewModelFactory.UserContextManager.HasCurrentUserRoleAccess(RoleAccessSignoff.DrugUtilizationReviewLevel1)
                               || ViewModelFactory.UserContextManager.HasCurrentUserRoleAccess(
                                   RoleAccessSignoff.DrugUtilizationReviewLevel2)
                               || ViewModelFactory.UserContextManager.HasCurrentUserRoleAccess(RoleAccessSignoff.DrugUtilizationReviewLevel3);
                    default:
                        return true;
                }
            });

            CancelCommand = new DelegateCommand(() => OnCloseClick());

            // The completion handler is attached before the first Start call, so a fast completion
            // cannot be missed.
            _durAsyncWorker.DurProcessCompleted += OnDurProcessCompleted;

            // Retry restarts the worker with the constructor's original parameters and shows the
            // processing state again.
            VigilanceError.LastAction = () =>
            {
                ProcessingDur = true;
                _durAsyncWorker.Start(durRequestParameters);
            };

            VigilanceError.ShowContinue = true;

            ProcessingDur = true;
            _durAsyncWorker.Start(durRequestParameters);

            EventManager.Subscribe<CurrentWorkflowChangedEvent>(OnCurrentWorkflowChangedEvent);
            EventManager.Subscribe<PrescriptionServiceSelectionEvent>(OnPrescriptionServiceSelectionEvent);
            EventManager.Subscribe<PatientSelectionChangedEvent>(OnPatientSelectionChangedEvent);
        }

        #region Workflow & Patient Management

        private void OnCurrentWorkflowChangedEvent(CurrentWorkflowChangedEvent obj)
        {
            StopAndCloseDur();
        }

        private void OnPrescriptionServiceSelectionEvent(PrescriptionServiceSelectionEvent obj)
        {
            StopAndCloseDur();
        }

        private void OnPatientSelectionChangedEvent(PatientSelectionChangedEvent obj)
        {
            StopAndCloseDur();
        }

        private void StopAndCloseDur()
        {
            // The close runs through the UI dispatcher. StopDur runs before CloseDur so that the
            // worker is halted before the window goes away.
            Dispatcher.LaunchInUiThread(() =>
            {
                StopDur();
                CloseDur();
            }, DispatcherPriority.Normal);
        }

        #endregion

        #region EO Methods

        /// <summary>
        /// Set only in the constructor and in OnFailedToLoadResource, so each instance replays a
        /// failed resource load at most once.
        /// </summary>
        private bool FailedToLoadResourceRaised { get; set; }

        public void OnFailedToLoadResource()
        {
            // The backup exists only after a completion that reached the navigation branch.
            // Without one there is nothing to replay.
            if (FailedToLoadResourceRaised || _lastDurProcessCompletedEventArgsBackup == null)
            {
                return;
            }

            FailedToLoadResourceRaised = true;

            // Re-runs the whole completion path with the saved arguments, which posts the same
            // analysis input to the viewer again.
            OnDurProcessCompleted(null, _lastDurProcessCompletedEventArgsBackup);
        }

        public void OnLoadCompleted(object sender, LoadCompletedEventArgs e)
        {
            // Pumps EO events until the web view stops loading, so the browser is shown only after
            // the page has settled.
            while (EoDurWebBrowser != null && EoDurWebBrowser.WebView.IsLoading)
            {
                WebView.DoEvents();
            }

            ProcessingDur = false;
            if (ModalWindow != null)
            {
                ModalWindow.ShowBrowser();
            }
            MetricsLogger.CompleteMetricsLog(MetricsType.DisplayAnalysisRx, true);
            MetricsLogger.CompleteMetricsLog(MetricsType.DisplayAnalysisPatient, true);

            // Derived from EHR DUR result data
            // DUR result for EHR DUR request is used to update the Severity value that replace LASTMOSTHIGHLIGHT value from SSO 
            if (_partialDurRequest != null)
            {
                // A severity that the caller already set is kept. Only a missing one is taken from
                // the alerts' most severe level.
                if (!_partialDurRequest.Severity.HasValue && _durAlerts != null)
                {
                    _partialDurRequest.Severity = _durAlerts.MostSevereAlertLevel;
                }
            }

            // The accept predicate depends on Severity, which may have just changed, so the
            // command's enabled state must be re-evaluated.
            AcceptAlertCommand.RaiseCanExecuteChanged();
        }

        public bool NavigateToUrl(WebView webView, string url, string postDataItem, string postDataValue)
        {
            lock (DurResultNavigationLock)
            {
                // Empty post data is rejected because the form body is built from both the field
                // name and its value.
                if (webView == null || url == null || string.IsNullOrEmpty(postDataItem) || string.IsNullOrEmpty(postDataValue))
                {
                    return false;
                }
                try
                {
                    var token = ViewModelFactory.ApplicationContext.GetVigilanceKey(SessionKeyType.RxvEngineQueryViewer, false);
                    var webRequest = new Request(url);
                    // Replaces each '&' in the value with "%26", the string the format yields for
                    // 38. This keeps the value from splitting into extra fields of the form body,
                    // which is joined with '&' below.
                    postDataValue = postDataValue.Replace("&", string.Format("%{0:X2}", 38));
                    var postDataItemWithToken = new PostDataItem(Encoding.UTF8.GetBytes(postDataItem + "=" + postDataValue + "&token=" + token));
                    webRequest.PostData.Add(postDataItemWithToken);
                    // The load is only queued here. A true result means the request was issued,
                    // and OnLoadCompleted or WebViewOnLoadFailed later reports the outcome.
                    webView.LoadRequestAsync(webRequest);
                }
                catch
                {
                    return false;
                }
                return true;
            }
        }

        private DurProcessCompletedEventArgs _lastDurProcessCompletedEventArgsBackup = null;

        private void OnDurProcessCompleted(object sender, DurProcessCompletedEventArgs args)
        {
            // The backup is cleared first, so only a run that takes the navigation branch below
            // leaves a replayable result for OnFailedToLoadResource.
            _lastDurProcessCompletedEventArgsBackup = null;

            if (args == null)
            {
                Intrant = null;
                _durAlerts = null;
            }
            else
            {
                Intrant = args.AnalysisInput;
                _durAlerts = args.DURAlerts;
            }

            // Without an attached browser, only Intrant and _durAlerts are updated and no error
            // state is set.
            if (EoDurWebBrowser != null)
            {
                try 
                {
                    // Exclusion is checked before the offline state, so an excluded prescription
                    // shows its own message even when the service is offline.
                    if (args.ReturnCode == DURReturnCode.RxExcluded)
                    {
                        ManagedError(DURReturnCode.RxExcluded);
                    }
                    else if (args.IsDurOffline)
                    {
                        DisplayVigilanceOfflineMessage(args.IsPartialDurRequested);
                    }
                    else
                    {
                        _lastDurProcessCompletedEventArgsBackup = args;

                        var isHtmlResultEmpty = false;

                        var vigilanceBaseUrl = ViewModelFactory.ApplicationContext.GetConfiguration<string>(ConfigurationProperty.RxVigilanceBaseUrl);

                        // Full Dur Result 
                        var isDurResultCorrectlyLoaded = NavigateToUrl(EoDurWebBrowser.WebView, RxVigilanceURLHelper.GetRxvengineQueryviewer(vigilanceBaseUrl), "intrant", args.AnalysisInput);
                        if (isDurResultCorrectlyLoaded)
                        {
                            // After a successful post, the result counts as empty only when both
                            // the HTML source and the analysis input are missing.
                            isHtmlResultEmpty = args.HtmlSource == null && string.IsNullOrEmpty(args.AnalysisInput); 
                        }
                        else
                        {
                            // A post that was not issued, because of missing arguments or an
                            // exception, is treated as an empty result.
                            isHtmlResultEmpty = true;
                        }
                        
                        // This should not append in normal DUR usage
                        // But we need to handle it and display an error for DUR FULL EHR
                        if (isHtmlResultEmpty)
                        {
                            ManagedError(DURReturnCode.ExceptionOccurred);
                        }
                        else
                        {
                            HasLoadError = false;
                        }
                    }
                }
                catch (Exception)
                {
                    ManagedError(DURReturnCode.ExceptionOccurred);
                }
            }
        }

        private void DisplayVigilanceOfflineMessage(bool isPartialDurRequested)
        {
            // A partial request can still be accepted while offline, so Continue is replaced by an
            // Accept button wired to OnAccept. A full request gets only Continue. Retry is offered
            // in both cases.
            if (isPartialDurRequested)
            {
                VigilanceError.Message = Resources.DurResultViewModel.ResourceManager.GetLocalizedMessage("RxAnalysisTimeOut").Current;
                VigilanceError.CustomButtonTitle = Resources.DurResultViewModel.ResourceManager.GetLocalizedMessage("AcceptTitle");
                VigilanceError.CustomButtonAction = OnAccept;
                VigilanceError.ShowContinue = false;
                VigilanceError.ShowCustomButton = true;
            }
            else
            {
                VigilanceError.ShowCustomButton = false;
                VigilanceError.ShowContinue = true;
                VigilanceError.Message = Resources.DurResultViewModel.ResourceManager.GetLocalizedMessage("VigilanceAnalysisIsOffline").Current;
            }

            VigilanceError.ShowRetry = true;
            HasLoadError = true;
        }

        public void WebViewOnLoadFailed(object sender, LoadFailedEventArgs loadFailedEventArgs)
        {
            if (loadFailedEventArgs != null && (int)loadFailedEventArgs.ErrorCode == -3) //ERR_ABORTED
            {
                //We ignore console warnings : E_FAIL(DataCloneError): The object could not be cloned.
                //http://msdn.microsoft.com/en-us/library/hh772346(v=vs.85).aspx
                //http://forum.rxvengine.fr/phpBB3/viewtopic.php?f=4&t=1172&p=1936#p1936
                return;
            }
            // Processing is cleared before the error is recorded, and the EO default failure
            // message is requested for the view.
            ProcessingDur = false;
            loadFailedEventArgs.UseDefaultMessage = true;
            ManagedError(DURReturnCode.ExceptionOccurred);
        }

        private void ManagedError(DURReturnCode durReturnCode)
        {
            HasLoadError = true;

            // For a partial or custom request, an excluded prescription can only be dismissed with
            // Continue. Any other error offers Accept instead. A complete request only changes the
            // message and leaves the buttons as they were set earlier.
            if (_partialDurRequest != null || _customDurRequest != null)
            {
                if (durReturnCode == DURReturnCode.RxExcluded)
                {
                    VigilanceError.Message = Resources.DurResultViewModel.ResourceManager.GetLocalizedMessage("RxAnalysisRxExcluded").Current;
                    VigilanceError.ShowContinue = true;
                    VigilanceError.ShowCustomButton = false;
                    VigilanceError.ShowRetry = false;
                }
                else
                {
                    VigilanceError.Message = Resources.DurResultViewModel.ResourceManager.GetLocalizedMessage("RxAnalysisTimeOut").Current;
                    VigilanceError.CustomButtonTitle = Resources.DurResultViewModel.ResourceManager.GetLocalizedMessage("AcceptTitle");
                    VigilanceError.CustomButtonAction = OnAccept;
                    VigilanceError.ShowContinue = false;
                    VigilanceError.ShowCustomButton = true;
                }
            }
            else
            {
                VigilanceError.Message = Resources.DurResultViewModel.ResourceManager.GetLocalizedMessage("VigilanceAnalysisIsOffline").Current;
            }
        }

        #endregion

        #region Vigilance Error

        private void OnCloseVigilanceError(object sender, EventArgs e)
        {
            CloseDur();
        }

        #endregion

        #region Public properties & methods

        public DurVigilanceErrorViewModel VigilanceError { get { return _vigilanceError; } }

        public EO.Wpf.WebControl EoDurWebBrowser
        {
            get { return _eoDurWebBrowser; }
            set { _eoDurWebBrowser = value; }
        }

        public IHidableBrowser ModalWindow { get; set; }

        private bool _hasLoadError;
        /// <summary>
        /// Setting true again still stops the retry indicator, so a repeated failure during a retry
        /// is reflected even though nothing else changes. A new error also leaves intrant display
        /// mode.
        /// </summary>
        public bool HasLoadError
        {
            get { return _hasLoadError; }
            set
            {
                if (value == _hasLoadError)
                {
                    if (value)
                        VigilanceError.RetryInProgress(false);
                    return;
                }
                _hasLoadError = value;
                if (_hasLoadError)
                {
                    VigilanceError.RetryInProgress(false);
                    _isShowingIntrant = false;
                }
                RefreshState();
            }
        }

        public void StopDur()
        {
            // Once a load error is set, ProcessingDur reads false, so the worker is not stopped in
            // that state.
            if (ProcessingDur)
            {
                _durAsyncWorker.Stop();
            }
        }

        private bool _processingDur;
        public bool ProcessingDur
        {
            get
            {
                // A load error masks processing, so the view never shows both the spinner and the
                // error panel.
                return _processingDur && !_hasLoadError;
            }
            set
            {
                _processingDur = value;
                if (_processingDur)
                    _isShowingIntrant = false;
                RefreshState();
            }
        }

        /// <summary>
        /// Derived from all three flags. It is true only when processing has ended with no error
        /// and the view is not showing the intrant. Setting it writes the field directly, bypassing
        /// ProcessingDur's side effects.
        /// </summary>
        public bool DurCompletedWithSuccess
        {
            get
            {
                return !_processingDur && !_hasLoadError && !_isShowingIntrant;
            }
            set
            {
                _processingDur = !value;
                _isShowingIntrant = false;
                RefreshState();
            }
        }

        /// <summary>
        /// All five state properties are re-announced together because each one reads more than one
        /// of the shared flags.
        /// </summary>
        private void RefreshState()
        {
            this.RaisePropertyChanged(() => ProcessingDur);
            this.RaisePropertyChanged(() => DurCompletedWithSuccess);
            this.RaisePropertyChanged(() => HasLoadError);
            this.RaisePropertyChanged(() => Intrant);
            this.RaisePropertyChanged(() => IsShowingIntrant);
        }

        protected bool OnCloseClick()
        {
            CloseDur();
            return false; // Indicate that we allow the ViewModel to update IsDirty
        }

        public bool IsPartialDur
        {
            get
            {
                // Gives the same answer as checking _partialDurRequest for null, since that field
                // comes from the same cast.
                return _durRequestParameters as PartialDurRequestParameters != null;
            }
        }

        #endregion

        #region Action management

        private void OnAccept()
        {
            var request = _durRequestParameters as PartialDurRequestParameters;

            // For complete and custom requests, accepting only closes the window.
            if (request != null)
            {
                if (request.AcceptCommand != null)
                {
                    request.AcceptCommand();
                }
            }

            CloseDur();
        }

        private void CloseDur()
        {
            if (ModalWindow != null)
            {
                // Does nothing when no modal window has been attached.
                ModalWindow.Close(false);
            }
        }

        #endregion

        #region Subscriptions

        /// <summary>
        /// Mirrors the constructor's subscriptions, so each handler attached there is detached
        /// here.
        /// </summary>
        public override void Unsubscribe()
        {
            EventManager.Unsubscribe<CurrentWorkflowChangedEvent>(OnCurrentWorkflowChangedEvent);
            EventManager.Unsubscribe<PrescriptionServiceSelectionEvent>(OnPrescriptionServiceSelectionEvent);
            EventManager.Unsubscribe<PatientSelectionChangedEvent>(OnPatientSelectionChangedEvent);
            VigilanceError.CloseEvent -= OnCloseVigilanceError;
            _durAsyncWorker.DurProcessCompleted -= OnDurProcessCompleted;
        }

        public void OnWebViewClosed(object sender, WebViewClosedEventArgs e)
        {
            CloseDur();
        }

        #endregion

        #region Auxiliary methods

        public bool IsShowingIntrant
        {
            get { return _isShowingIntrant; }
            set
            {
                // Showing the intrant clears processing and error directly through the fields,
                // then raises all changes once through RefreshState.
                if (_isShowingIntrant == value)
                    return;
                _isShowingIntrant = value;
                if (_isShowingIntrant)
                {
                    _processingDur = false;
                    _hasLoadError = false;
                }
                RefreshState();
            }
        }

        private string _intrant;
        public string Intrant
        {
            get { return _intrant; }
            // The change notification is raised on every set, even when the value is the same.
            set
            {
                _intrant = value;
                this.RaisePropertyChanged(() => Intrant);
            }
        }
        private bool _isShowingIntrant;

        #endregion

        public DelegateCommand AcceptAlertCommand { get; private set; }

        /// <summary>
        /// Closes the review window (the cancel button).
        /// </summary>
        public DelegateCommand CancelCommand { get; private set; }
    }
}
