/*
 * Drives the pharmacy's DIS user interactions: authentication, consent, user preferences, issue
 * management and health-professional matching. ShowAuthenticationView starts a background thread
 * running either the Quebec certificate flow or the Newfoundland flow. Both flows go through
 * RequestDisAuthenticationView, which either auto-logs in from a stored encrypted PIN or publishes
 * a smart-popup event and blocks until the popup's callback answers. TriggerLoginCallBack then
 * runs the caller's accepted or cancel action on that background thread. State is shared through
 * the application context (ActiveDisCredential, DisUserWorkingOffline, DisUserLogged) and through
 * two per-instance flags that guard against overlapping authentication flows.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using Infrastructure.Common.Security;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Security;
using Infrastructure.WPF.PrismEvent;
using Unity;
using Unity.Resolution;
using Pharmacy.DataContract.DIS;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.Views;
using Pharmacy.Presentation.Helpers.Interface;
using Pharmacy.Common.Business.ThirdParty;
using Infrastructure.DataContract.Message;
using Infrastructure.Common.ExternalSystem.UsbHub;
using Pharmacy.Presentation.ViewModel;
using Infrastructure.Proxy;
using Pharmacy.Presentation.Model;


namespace Pharmacy.Presentation.DIS
{
    /// <summary>
    /// Implements IDisInteractionService.
    /// </summary>
    public class DisInteractionService : IDisInteractionService
    {
        /// <summary>
        /// Set while the Newfoundland flow runs; a second Newfoundland request arriving meanwhile
        /// returns without showing anything or calling any callback. It is volatile so that a write
        /// on one background thread is seen by the others.
        /// </summary>
        private volatile bool _isAuthenticationWnd = false;
        private readonly IUnityContainer _container;
        private readonly IApplicationContext _applicationContext;
        private readonly Dispatcher _uiDispatcher;
        /// <summary>
        /// Both client factories are invoked at each use rather than cached, so every call site
        /// works with whatever client the factory hands out.
        /// </summary>
        private readonly Func<IDisServiceSimpleClient> _disClientFactory;
        private readonly Func<IPharmacyCdmServiceSimpleClient> _cdmClientFactory;        
        /// <summary>
        /// The Lazy wrappers defer calling the injected factories until the first read of the
        /// properties below, so constructing the service resolves neither dependency.
        /// </summary>
        private readonly Lazy<IDisSearchMatchHealthProfessionalHelper> _disSearchMatchHealthProfessionalHelperFactory;
        private readonly Lazy<IEventManager> _eventManager;

        private IDisSearchMatchHealthProfessionalHelper DisSearchMatchHealthProfessionalHelper => _disSearchMatchHealthProfessionalHelperFactory.Value;

        private IEventManager EventManager => _eventManager.Value;

        /// <summary>
        /// Set while the Quebec flow runs; a second Quebec request polls it and waits, but only
        /// when the active credential lacks certificate details.
        /// </summary>
        private bool isShowAuthenticationViewQc;

        /// <summary>
        /// DisInteractionService constructor.
        /// </summary>
        /// <param name="container" >Unity container to use.</param>
        public DisInteractionService(
            IUnityContainer container,
            IApplicationContext applicationContext,
            Dispatcher uiDispatcher,
            Func<IPharmacyCdmServiceSimpleClient> cdmClient,
            Func<IDisServiceSimpleClient> disClientFactory,
            Func<IEventManager> eventManager,
            Func<IDisSearchMatchHealthProfessionalHelper> disSearchMatchHealthProfessionalHelperFactory
        )
        {
            _container = container;
            _applicationContext = applicationContext;
            _uiDispatcher = uiDispatcher;
            _disClientFactory = disClientFactory;
            _cdmClientFactory = cdmClient;
            // Lazy runs each factory at most once, at first access, and reuses the result
            // afterwards.
            _eventManager = new Lazy<IEventManager>(eventManager);
            _disSearchMatchHealthProfessionalHelperFactory = new Lazy<IDisSearchMatchHealthProfessionalHelper>(disSearchMatchHealthProfessionalHelperFactory);
        }

        /// <summary>
        /// Navigates the viewport to the DIS user preferences view, passing a new, empty preference
        /// contract as the only parameter; the view fills it.
        /// </summary>
        private void DisplayUserPreferences(IUnityContainer container)
        {
            IViewportManager viewportManager = container.Resolve<IViewportManager>();
            DisUserPreferenceDataContract disUserPreferenceDataContract = new DisUserPreferenceDataContract();
            // An object array is assigned directly to ViewParameterCollection and relies on that
            // type's conversion from an array.
            ViewParameterCollection parameters = new object[] { disUserPreferenceDataContract };

            viewportManager.RequestNavigate(ViewportViews.DisUserPreferencesView, parameters);
        }

                
        /// <summary>
        /// Show user preferences view.
        /// </summary>
        public void ShowUserPreferencesView()
        {
            // The work runs through a QueueableController named after this method, with
            // WaitForCompletion set.
            QueueableController controller = new QueueableController(nameof(DisInteractionService) + "." + nameof(ShowUserPreferencesView));
            controller.WaitForCompletion = true;

            controller.Enqueue(() =>
            {
                // The semaphore name includes this instance's hash code, so each service instance
                // uses its own named semaphore.
                int hash = GetHashCode();
                using (Semaphore semaphore = Infrastructure.Common.Helpers.SemaphoreHelper.CreateSemaphore("GetUserPreferenceContext" + string.Format("{0}", hash), 1))
                {
                    try
                    {
                        // BeginInvoke only posts the navigation to the UI dispatcher, so the
                        // finally block releases the semaphore as soon as the post is made, not
                        // after the view appears.
                        _uiDispatcher.BeginInvoke(new Action(() =>
                        {
                            DisplayUserPreferences(_container);
                        }));
                    }
                    finally
                    {
                        semaphore.Release();
                    }
                }
            });
        }

        /// <summary>
        /// Starts a new thread for each call and returns at once. The active province picks the
        /// Quebec or Newfoundland flow, and for any other province nothing runs and neither
        /// callback is invoked. Callbacks therefore execute on that background thread, not on the
        /// UI thread. A null credential context throws ArgumentNullException before anything is
        /// started.
        /// </summary>
        public void ShowAuthenticationView(DisCredentialContextParamDataContract credentialContext, Action<DisCredential> acceptedCallback, Action cancelCallback = null, bool async = false)
        {
            if (credentialContext == null)
            {
                throw new ArgumentNullException(nameof(credentialContext));
            }

            var parameter = new AuthenticationParameter { AcceptedAuthentication = acceptedCallback, CancelCallback = cancelCallback };
            switch (_applicationContext.ActiveProvince)
            {
                case EnumCanadaProvince.NewfoundlandAndLabrador:
                    new Thread(() => { ShowAuthenticationViewNl(credentialContext, parameter); }).Start();
                    break;
                case EnumCanadaProvince.Quebec:
                    new Thread(() => { ShowAuthenticationViewQc(credentialContext, parameter); }).Start();
                    break;
            }
        }

        /// <summary>
        /// Shows the consent view modally and returns the Consent value from the same view model
        /// instance that was injected through DependencyOverride. Whatever the view stores on that
        /// instance is what the caller receives.
        /// </summary>
        public DisConsent ShowConsentView()
        {
            DisConsentViewModel disConsentViewModel = new DisConsentViewModel();

            _container.Resolve<IModalWindow>().ShowModalWindow<DisConsentView>(
                new DependencyOverride<DisConsentViewModel>(disConsentViewModel));

            return disConsentViewModel.Consent;
        }

        /// <summary>
        /// Quebec certificate authentication. It waits for or claims the Quebec flag, bails out on
        /// a failed DIS response or an offline state, and then, for the UserCertificate stage only,
        /// connects the USB hub, loops through authentication and certificate validation, and
        /// persists changed certificate data. It finally updates the offline and logged flags and
        /// fires the accepted or cancel callback. Any other stage ends without a callback.
        /// </summary>
        private void ShowAuthenticationViewQc(DisCredentialContextParamDataContract credentialContext, AuthenticationParameter authenticationParameter)
        {
            // The offline state is captured before any other work so that the check further down
            // can tell whether the user switched to offline while this call was running.
            var isDisUserWorkingOffline = _applicationContext != null && _applicationContext.DisUserWorkingOffline;
            if (_applicationContext.ActiveProvince != EnumCanadaProvince.Quebec)
            {
                return;
            }

            // When another Quebec flow is running and the active credential is missing, or lacks a
            // serial number or a signature key, this thread polls every 50 ms until that flow
            // clears the flag. With a complete credential it proceeds without waiting.
            if (isShowAuthenticationViewQc)
            {
                if (_applicationContext.ActiveDisCredential == null || _applicationContext.ActiveDisCredential.CertificateInformation == null ||
                    string.IsNullOrEmpty(_applicationContext.ActiveDisCredential.CertificateInformation.SerialNumber) || string.IsNullOrEmpty(_applicationContext.ActiveDisCredential.CertificateInformation.SignatureKey))
                {
                    while (isShowAuthenticationViewQc)
                    {
                        Thread.Sleep(50);
                    }
                }
            }

            // The flag is claimed here, and the outer finally clears it on every exit path,
            // including the early returns below.
            isShowAuthenticationViewQc = true;

            try
            {

                bool isAuthenticated = true;

                if (credentialContext.DisCredentialContext.DisResponse != null)
                {
                    // A Timeout or Failed DIS response discards the active credential and returns
                    // without invoking either callback.
                    if (credentialContext.DisCredentialContext.DisResponse.Status == DisResponseStatus.Timeout || credentialContext.DisCredentialContext.DisResponse.Status == DisResponseStatus.Failed)
                    {
                        _applicationContext.ActiveDisCredential = null;
                        return;
                    }
                }

                // The user was online at entry but is offline now, so the caller gets the cancel
                // callback. The empty credential passed here is ignored on that path.
                if (!isDisUserWorkingOffline && _applicationContext.DisUserWorkingOffline)
                {
                    isAuthenticated = false;
                    TriggerLoginCallBack(isAuthenticated, authenticationParameter, new DisCredential());
                    return;
                }

                // Offline callers that asked to bypass authentication while offline receive the
                // cancel callback instead of a prompt.
                if (_applicationContext.DisUserWorkingOffline && credentialContext.ByPassIfOffline)
                {
                    isAuthenticated = false;
                    TriggerLoginCallBack(isAuthenticated, authenticationParameter, new DisCredential());
                    return;
                }

                if (credentialContext.DisCredentialContext.Stage == DisAuthenticationStage.UserCertificate)
                {
                    var requestUserAuthentication = true;
                    // ReadApplicationUser never returns null, so the property reads below are on a
                    // real object even when no stored user exists.
                    ApplicationUserDataContract applicationUserContext = ReadApplicationUser();
                    var requestCredential = new DisCredential();

                    try
                    {
                        //we store these value in order to compare if the sertificate information has changed
                        var previousDisSmartCardUsbPort = applicationUserContext.DisSmartCardUsbPort;
                        var previousDisPin = applicationUserContext.DisPin;
                        var previousCertificateSerialNumber = applicationUserContext.CertificateSerialNumber;
                        // The USB hub is connected for the certificate whose serial number is
                        // stored for the user. The port it returns replaces the stored port, and
                        // the finally block below disconnects every port when that port ends up
                        // null.
                        CertificateInfo assignSerialNumber = new CertificateInfo { Location = StoreLocation.CurrentUser, SerialNumber = applicationUserContext.CertificateSerialNumber };
                        applicationUserContext.DisSmartCardUsbPort = SilexUsbHub.ConnectForCertificate(
                            _applicationContext.GetConfiguration<string>(ConfigurationProperty.UsbNetworkHubVId),
                            _applicationContext.GetConfiguration<string>(ConfigurationProperty.UsbNetworkHubIp),
                            _applicationContext.GetConfiguration<bool>(ConfigurationProperty.UsbNetworkHubActivate),
                            assignSerialNumber,
                            applicationUserContext.DisSmartCardUsbPort
                        );

                        // The manager is built with a new CDM client and with the
                        // requestCredential object that ExecuteSignatureKey later fills. Its
                        // certificates are copied onto the context so that the authentication view
                        // can show them, and they are cleared again after the loop.
                        var userCertificateManager = new UserCertificateManager(
                             credentialContext.DisCredentialContext,
                             applicationUserContext,
                             requestCredential,
                             _cdmClientFactory.Invoke(),
                             _applicationContext.ActiveUser
                         );

                        credentialContext.X509Certificate = userCertificateManager.X509Certificate;
                        credentialContext.X509CertificatesOnSystem = userCertificateManager.X509CertificatesOnSystem;

                        var cardBlocked = false;

                        // Repeats until the manager reports cancellation or a valid certificate.
                        // The breaks leave early on a locked application, on a view that cannot
                        // open, on task cancellation, on a user cancel, on a certificate still
                        // invalid after validation, or on an application that is not Ready.
                        do
                        {
                            try
                            {
                                //ask user to authenticate on the authentication view.
                                isAuthenticated = RequestDisAuthenticationView(credentialContext, applicationUserContext.DisPin, out var isApplicationLocked);

                                if (isApplicationLocked)
                                {
                                    break;
                                }                                
                            }
                            catch (NullReferenceException ex)
                            {
                                // Only a NullReferenceException whose message contains this exact
                                // text is treated as a blocked card; any other one is rethrown.
                                if (ex.Message != null && ex.Message.Contains("Unable to open DisAuthenticationView"))
                                {
                                    isAuthenticated = false;
                                    cardBlocked = true;
                                    break;
                                }

                                throw;

                            }
                            catch (TaskCanceledException)
                            {
                                isAuthenticated = false;
                                cardBlocked = true;
                                break;
                            }

                            // The user name and password from the context credential, set either
                            // by auto-login or by the view, are carried onto the manager's
                            // credential.
                            if (userCertificateManager.ActiveDisCredential != null && _applicationContext.ActiveDisCredential != null)
                            {
                                userCertificateManager.ActiveDisCredential.UserName = _applicationContext.ActiveDisCredential.UserName;
                                userCertificateManager.ActiveDisCredential.UserPassword = _applicationContext.ActiveDisCredential.UserPassword;
                            }

                            // The serial number is copied when it is non-empty and also whenever
                            // authentication failed. On a failure, even an empty serial number
                            // overwrites the stored one.
                            if (!string.IsNullOrEmpty(credentialContext.DisCredentialContext.CertificateSerialNumber) || !isAuthenticated)
                            {
                                applicationUserContext.CertificateSerialNumber = credentialContext.DisCredentialContext.CertificateSerialNumber;
                            }
                            if (credentialContext.DisCredentialContext.UserCancelled)
                            {
                                break;
                            }

                            // Re-encrypting the current password yields the PIN that is compared
                            // with the previous value and persisted below.
                            applicationUserContext.DisPin = StrongPasswordEncrypter.Encrypt(_applicationContext.ActiveDisCredential.UserPassword);

                            // Validation runs only when the certificate is not already valid. The
                            // check that follows leaves the loop if it is still invalid, skipping
                            // the PIN reset at the bottom.
                            if (!userCertificateManager.IsCertificateValid)
                            {
                                userCertificateManager.ValidateCertificateInformation();
                            }

                            if (!userCertificateManager.IsCertificateValid)
                            {
                                break;
                            }
                            else if (userCertificateManager.IsCertificateValid && applicationUserContext.DisPin != null)
                            {
                                // The user record is saved only when the port, PIN or serial
                                // number differs from the values read at the start. It is re-read
                                // first so that only these three fields are overwritten on the
                                // latest copy.
                                if (previousDisSmartCardUsbPort != applicationUserContext.DisSmartCardUsbPort
                                    || previousDisPin != applicationUserContext.DisPin
                                    || previousCertificateSerialNumber != applicationUserContext.CertificateSerialNumber)
                                {
                                    var applicationUser = ReadApplicationUser();
                                    applicationUser.DisSmartCardUsbPort = applicationUserContext.DisSmartCardUsbPort;
                                    applicationUser.DisPin = applicationUserContext.DisPin;
                                    applicationUser.CertificateSerialNumber = applicationUserContext.CertificateSerialNumber;
                                    this._cdmClientFactory.Invoke().UpdateApplicationUser(applicationUser);
                                }

                                //valid user and available application
                                if (_applicationContext.State != ApplicationContextState.Ready)
                                {
                                    break;
                                }

                                userCertificateManager.ExecuteSignatureKey(requestCredential);
                            }
                            // Reached with an invalid certificate only after the branch above has
                            // run. Clearing the PIN makes the next iteration pass null to
                            // RequestDisAuthenticationView, so auto-login is skipped and the view
                            // is shown.
                            if (!userCertificateManager.IsCertificateValid)
                            {
                                //RESET wrong pin encryption.
                                applicationUserContext.DisPin = null;
                            }
                        }while(!userCertificateManager.UserCancelled && !userCertificateManager.IsCertificateValid);

                        //Need certificate
                        requestUserAuthentication = !cardBlocked && userCertificateManager.IsCertificateValid && !credentialContext.DisCredentialContext.UserCancelled; 
                        if (requestUserAuthentication && userCertificateManager.ActiveDisCredential != null)
                        {
                            _applicationContext.ActiveDisCredential = userCertificateManager.ActiveDisCredential;
                        }

                        credentialContext.X509Certificate = null;
                        credentialContext.X509CertificatesOnSystem = null;

                        userCertificateManager.Dispose();
                    }
                    finally
                    {
                        // A null port after connecting or authenticating releases every hub port
                        // using the same three configuration values as the connect call.
                        if (applicationUserContext.DisSmartCardUsbPort == null)
                        {
                            SilexUsbHub.DisconnectAll(
                                _applicationContext.GetConfiguration<string>(ConfigurationProperty.UsbNetworkHubVId),
                                _applicationContext.GetConfiguration<string>(ConfigurationProperty.UsbNetworkHubIp),
                                _applicationContext.GetConfiguration<bool>(ConfigurationProperty.UsbNetworkHubActivate));
                        }
                    }

                    //application valid with DIS, trigger on line else stay in offline mode.
                    _applicationContext.DisUserWorkingOffline = _applicationContext.DisUserWorkingOffline || !requestUserAuthentication;
                    _applicationContext.DisUserLogged = requestUserAuthentication && !_applicationContext.DisUserWorkingOffline;

                    // Acceptance needs both the view result and the certificate outcome. The
                    // credential passed is the object the manager filled, not the context's active
                    // credential.
                    TriggerLoginCallBack(isAuthenticated && requestUserAuthentication, authenticationParameter, requestCredential);
                }
            }
            finally
            {
                isShowAuthenticationViewQc = false;
            }
        }

        /// <summary>
        /// Newfoundland authentication. It runs only when no other Newfoundland flow holds the flag
        /// and the province matches. It prompts when there is no active credential, after a Timeout
        /// or Failed DIS response (once the password is cleared), or for the Expired and
        /// UserNotAuthorized stages. When no prompt is needed, neither callback is invoked.
        /// </summary>
        protected void ShowAuthenticationViewNl(DisCredentialContextParamDataContract credentialContext, AuthenticationParameter authenticationParameter)
        {
            if (!_isAuthenticationWnd)
            {
                _isAuthenticationWnd = true;

                try
                {
                    if (_applicationContext.ActiveProvince != EnumCanadaProvince.NewfoundlandAndLabrador)
                    {
                        return;
                    }

                    // A missing active credential is enough on its own to require the prompt.
                    var requestUserAuthentication = _applicationContext.ActiveDisCredential == null;

                    if (credentialContext.DisCredentialContext.DisResponse != null
                        && (credentialContext.DisCredentialContext.DisResponse.Status == DisResponseStatus.Timeout || credentialContext.DisCredentialContext.DisResponse.Status == DisResponseStatus.Failed))
                    {
                        // After a failed or timed-out DIS response, the stored password is cleared
                        // before the user is asked again.
                        ResetDisCredentials();
                        requestUserAuthentication = true;
                    }
                    else if (credentialContext.DisCredentialContext.Stage == DisAuthenticationStage.Expired || credentialContext.DisCredentialContext.Stage == DisAuthenticationStage.UserNotAuthorized)
                    {
                        // For an expired or unauthorized session, a cancel by the user switches to
                        // offline mode, and the logged state is true only when the user did not
                        // cancel and is not offline.
                        var userCancelled = credentialContext.DisCredentialContext.UserCancelled;

                        _applicationContext.DisUserWorkingOffline = _applicationContext.DisUserWorkingOffline || userCancelled;
                        _applicationContext.DisUserLogged = !userCancelled && !_applicationContext.DisUserWorkingOffline;
                        requestUserAuthentication = true;
                    }
                    if (requestUserAuthentication)
                    {
                        // A null PIN means auto-login never applies here. The accepted callback
                        // receives whatever credential the view left on the context.
                        var isAuthenticated = RequestDisAuthenticationView(credentialContext, null, out var isApplicationLocked);
                        TriggerLoginCallBack(isAuthenticated, authenticationParameter, _applicationContext.ActiveDisCredential);
                    }
                }
                finally
                {
                    _isAuthenticationWnd = false;
                }
            }
        }

        /// <summary>
        /// Invokes the caller's cancel action, if one is set, when authentication is not accepted.
        /// Otherwise it invokes AcceptedAuthentication, which must be set, and publishes
        /// UserCertificateEvent only after that callback returns.
        /// </summary>
        private void TriggerLoginCallBack(bool authenticationAccepted, AuthenticationParameter authenticationParameter, DisCredential requestCredential = null)
        {
            if (!authenticationAccepted)
            {
                // Action to take when cancelled
                authenticationParameter.CancelCallback?.Invoke();
                return;
            }

            authenticationParameter.AcceptedAuthentication(requestCredential);
            EventManager.Publish(new UserCertificateEvent());
        }

        /// <summary>
        /// Read Application User.
        /// </summary>
        /// <returns>An Application User DataContract.</returns>
        public ApplicationUserDataContract ReadApplicationUser()
        {
            ApplicationUserDataContract applicationUser = null;
            // The lookup uses the unique id when it is set and falls back to the login name. A
            // record that is not found becomes a new, empty contract, so callers never receive
            // null.
            if (_applicationContext.ActiveUser.UserUid != Guid.Empty)
            {
                applicationUser = _cdmClientFactory.Invoke().ReadApplicationUserByUniqueId(_applicationContext.ActiveUser.UserUid);
            }
            else
            {
                applicationUser = _cdmClientFactory.Invoke().ReadApplicationUserByLogin(_applicationContext.ActiveUser.UserName);
            }
            return applicationUser == null ? new ApplicationUserDataContract() : applicationUser;
        }

        private void ResetDisCredentials()
        {
            // Nova Scotia clears the password, token and token time so that a new token is
            // fetched. Newfoundland clears only the password. Any other province leaves the
            // credential untouched. Here it is called only from the Newfoundland flow.
            switch (_applicationContext.ActiveProvince)
            {
                case EnumCanadaProvince.NovaScotia:
                    if (_applicationContext.ActiveDisCredential != null)
                    {
                        // Remove token, force get new from server
                        _applicationContext.ActiveDisCredential.UserPassword = string.Empty;
                        _applicationContext.ActiveDisCredential.UserToken = string.Empty;
                        _applicationContext.ActiveDisCredential.UserTokenTime = null;
                    }
                    break;
                case EnumCanadaProvince.NewfoundlandAndLabrador:
                {
                    if (_applicationContext.ActiveDisCredential != null)
                    {
                        _applicationContext.ActiveDisCredential.UserPassword = string.Empty;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Returns false for a null or empty PIN so that the caller shows the view. Otherwise it
        /// replaces the active credential with the context user name and the decrypted PIN, clears
        /// the cancel flag and any pending issues, switches to online, publishes DisOnlineEvent and
        /// returns true.
        /// </summary>
        private bool TryAuthenticationViewAutoLogin(DisCredentialContextParamDataContract credentialContext, string disPin)
        {
            if (string.IsNullOrEmpty(disPin))
            {
                return false;
            }
            _applicationContext.ActiveDisCredential = new DisCredential
            {
                UserName = credentialContext.DisCredentialContext.UserName,
                UserPassword = StrongPasswordEncrypter.Decrypt(disPin)
            };

            credentialContext.DisCredentialContext.UserCancelled = false;

            if (credentialContext.DisCredentialContext.HasIssues && credentialContext.DisCredentialContext.DisResponse != null && credentialContext.DisCredentialContext.DisResponse.Issues != null)
            {
                credentialContext.DisCredentialContext.DisResponse.Issues.Clear();
            }

            _applicationContext.DisUserWorkingOffline = false;

            this.EventManager.Publish(new DisOnlineEvent());

            return true;
        }

        /// <summary>
        /// Returns whether the user is authenticated and has not cancelled. The out flag reports
        /// that the application was not Ready to show the prompt.
        /// </summary>
        private bool RequestDisAuthenticationView(DisCredentialContextParamDataContract credentialContext, string disPin, out bool inactiveApplication)
        {
            inactiveApplication = false;
            var retValue = true;

            // An Unknown stage is resolved by asking a new DIS client for the current credential
            // stage.
            if (credentialContext.DisCredentialContext.Stage == DisAuthenticationStage.Unknown)
            {
                //get new stage.
                credentialContext.DisCredentialContext.Stage = _disClientFactory.Invoke().GetCredentialStage();
            }

            // The && short-circuits, so auto-login is tried only when the stage is not Completed.
            // A Completed stage keeps retValue true without any prompt, and the result then
            // depends only on UserCancelled.
            if ((credentialContext.DisCredentialContext.Stage != DisAuthenticationStage.Completed) && (!TryAuthenticationViewAutoLogin(credentialContext, disPin)))
            {
                // The popup is not shown unless the application is Ready; the caller sees false
                // with the inactive flag set.
                if (_applicationContext.State != ApplicationContextState.Ready)
                {
                    inactiveApplication = true;
                    return false;
                }

                // The popup answers through its callback, possibly on another thread, so this
                // thread blocks on the event until the callback sets it. There is no timeout. A
                // cancelled response leaves both the result and the inactive flag false.
                var waitEvent = new AutoResetEvent(false);
                var result = false;
                var inactiveApplicationValue = false;

                ShowShellRibbonMenuSmartPopupEvent showShellRibbonMenuSmartPopupEvent =
                    new ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<DisAuthenticationAdditionalData, DisAuthenticationResponse>
                    {
                        Show = true,
                        SmartPopupType = ShellRibbonMenuSmartPopupType.DisAuthentication,
                        AdditionalData = new DisAuthenticationAdditionalData { CredentialContextParam = credentialContext },
                        ResponseCallback = response =>
                        {
                            if (!response.IsCancelled)
                            {
                                result = response.Value.IsConnected;
                                inactiveApplicationValue = response.Value.InactiveApplication;
                            }
                            waitEvent.Set();
                        }
                    };

                this.EventManager.Publish(showShellRibbonMenuSmartPopupEvent);

                waitEvent.WaitOne();

                retValue = result;
                inactiveApplication = inactiveApplicationValue;
            }

            // A UserCancelled flag turns any result into false, even for a Completed stage or a
            // successful auto-login.
            return retValue && !credentialContext.DisCredentialContext.UserCancelled;
        }

        /// <summary>
        /// Show an issue management view.
        /// </summary>
        public void ShowIssueManagementView(Guid workflowInstanceId, DisIssueManagementListDataContract issues)
        {
            // A null issue list opens nothing.
            if (issues == null)
            {
                return;
            }

            // The issues are keyed by their contract type name and the workflow id by the literal
            // "WorkflowInstanceId".
            var parameters = new ViewParameterCollection
            {
                { typeof(DisIssueManagementListDataContract).Name, issues },
                { "WorkflowInstanceId", workflowInstanceId },
            };

            _container.Resolve<IViewportManager>().RequestNavigate(ViewportViews.DisIssuesManagementView, parameters);
        }

        /// <summary>
        /// Both overloads run the same Health Professional match. This one passes the workflow and
        /// notification ids and a callback for a successful automatic match.
        /// </summary>
        public void ShowDisMatchSearchHealthProfessionalView(Guid workflowInstanceId, Guid notificationId, Action matchSuccesCallbak)
            => ValideUserNIU(workflowInstanceId, notificationId, matchSuccesCallbak);

        /// <summary>
        /// The parameterless overload gives null ids and no callback.
        /// </summary>
        public void ShowDisMatchSearchHealthProfessionalView()
            => ValideUserNIU();

        /// <summary>
        /// Runs only when Quebec DIS is activated and the DIS system is not configured as offline.
        /// It then does work only if the professional has no PensionPlan license.
        /// </summary>
        private void ValideUserNIU(Guid? workflowInstanceId = null, Guid? notificationId = null, Action matchSuccesCallbak = null)
        {
            if (!_applicationContext.IsDisProvinceActivated(EnumCanadaProvince.Quebec) || _applicationContext.GetConfiguration<bool>(ConfigurationProperty.DisSystemOffline))
            {
                return;
            }

            // The user's own health-professional id is used when it is set; otherwise the
            // responsible pharmacist's id is used.
            Guid healthProfessionalUid = _applicationContext.ActiveUser.HealthProfessionalUid != Guid.Empty ? _applicationContext.ActiveUser.HealthProfessionalUid : _applicationContext.ActiveUser.ResponsiblePharmacist;

            if (_cdmClientFactory.Invoke().ReadHealthProfessionalLicenseByType(
                new HealthProfessionalReadILicenseByTypeInfoDataContract
                {
                    LicenseType = LicenseType.PensionPlan,
                    ProfessionalUniqueId = healthProfessionalUid
                }) == null)
            {
                var healthProfessionalDataContract = _cdmClientFactory.Invoke().ReadHealthProfessional(healthProfessionalUid);
                var disErrorMessage = string.Empty;

                // DIS is searched with the professional's name, license and type, using the empty
                // Guid when there is no type. Any error text comes back through the ref string.
                var disHealthProfessionals = DisSearchMatchHealthProfessionalHelper.SearchDisHealthProfessionals(new DisProviderDetailRequestDataContract
                {
                    Credential = _applicationContext.ActiveDisCredential,
                    ResponsiblePharmacistId = _applicationContext.PharmacystResponsible.Pharmacyst,
                    FirstName = healthProfessionalDataContract.FirstName,
                    LastName = healthProfessionalDataContract.LastName,
                    ProfessionalLicense = healthProfessionalDataContract.ProfessionalLicense,
                    ProfessionalTypeUniqueId = healthProfessionalDataContract.ProfessionalType != null
                        ? healthProfessionalDataContract.ProfessionalType.UniqueId
                        : Guid.Empty
                }, ref disErrorMessage);

                // Exactly one DIS match is saved automatically and the success callback is
                // invoked. Zero matches, several matches or a null result open the matching view
                // with the candidates and the error text; for example, two results open the view.
                if (disHealthProfessionals != null && disHealthProfessionals.Length == 1)
                {
                    DisSearchMatchHealthProfessionalHelper.Save(healthProfessionalUid, disHealthProfessionals.First());

                    if (matchSuccesCallbak != null)
                    {
                        matchSuccesCallbak();
                    }
                }
                else
                {
                    var parameters = new ViewParameterCollection
                {
                    {
                        typeof(DisSearchMatchHealthProfessionalParameterDataContract).Name,
                        new DisSearchMatchHealthProfessionalParameterDataContract
                        {
                            HealthProfessional = healthProfessionalDataContract,
                            DisHealthProviderDetails = disHealthProfessionals,
                            DisErrorMessage = disErrorMessage,
                            WorkflowInstanceId = workflowInstanceId,
                            NotificationId = notificationId
                        }
                    }
                };

                    _container.Resolve<IViewportManager>().RequestNavigate(ViewportViews.DisSearchMatchHealthProfessionalView, parameters);
                }
            }
        }

        /// <summary>
        /// Carries the caller's callbacks to the background authentication thread.
        /// AcceptedAuthentication is required on the accepted path; CancelCallback may be null.
        /// </summary>
        protected class AuthenticationParameter
        {
            public Action<DisCredential> AcceptedAuthentication;
            public Action CancelCallback;
        }
    }
}
