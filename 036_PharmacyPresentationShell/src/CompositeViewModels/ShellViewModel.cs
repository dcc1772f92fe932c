/*
 * Acts as the view model behind the main application window. It exposes the ribbon and header
 * state to bindings: user and pharmacy text, language selection, EHR/DIS session indicators,
 * provider status lights and the work date. It turns ribbon commands into viewport navigation
 * requests, published events or modal dialogs. Much of its state arrives through events subscribed
 * in the constructor, such as user context changes, logins, unlocks, view activation and provider
 * status refreshes. Their handlers update fields and then raise property-change notifications, so
 * bindings re-read getters that compute from live configuration and role access in
 * ViewModelFactory. Language changes go through UpdateLanguage or AfterRefresh, which set thread
 * cultures and the localization engines and then publish LanguageChangedEvent.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Infrastructure.Client.Security;
using Infrastructure.Common;
using Infrastructure.Common.ExternalSystem.UsbHub;
using Infrastructure.Common.Helpers;
using Infrastructure.Common.Interfaces;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.Security;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Proxy;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.WPF.ConfirmationButton;
using Infrastructure.WPF.PrismEvent;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;
using CommonServiceLocator;
using Unity;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Message.Workflow;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.Presentation.Commands;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Container.Event;
using Pharmacy.Presentation.Container.Event.Prescription;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Container.Interface.Prescription;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.DIS;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.Module;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.Shell.Controllers.Interfaces;
using Pharmacy.Presentation.Shell.Resources;
using Pharmacy.Presentation.Shell.ViewModels;
using Pharmacy.Presentation.Shell.ViewModels.Resources;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.Views;
using Pharmacy.Presentation.Workflow;
using WPFLocalizeExtension.Engine;
using WPFLocalizeExtension.Extensions;
using ApplicationUserDataContract = Infrastructure.DataContract.CDM.ApplicationUserDataContract;
using MessageBox = System.Windows.MessageBox;
using Thread = System.Threading.Thread;
using ShellViewModelResources = Pharmacy.Presentation.Shell.ViewModels.Resources.ShellViewModel;

namespace Pharmacy.Presentation.Shell.CompositeViewModels
{
    /// <summary>
    /// Implements IModalOverlay by delegating to ModalOverlayHelper, and re-raises
    /// IsModalOverlayVisible whenever the base class reports a modal change.
    /// </summary>
    public class ShellViewModel : CompositeViewModel, IModalOverlay
    {
        #region Fields

        private System.Windows.Input.Cursor _shellCursor;
        private bool _isShellEnabled;
        private bool _footerVisibility;
        /// <summary>
        /// Created only in StartUserInactivityTimer when the configured logoff delay is positive,
        /// and set back to null by StopUserInactivityTimer, so null means no inactivity logout is
        /// armed.
        /// </summary>
        private InactivityTimer _inactivityTimer;
        private readonly IShellController _controller;
        private readonly Func<IPharmacyCdmServiceSimpleClient> _cdmClient;
        private readonly Lazy<IViewportManager> _viewportManager;
        private readonly IUserContextManager _userContextManager;
        private readonly Lazy<IWorkflowClientController> _workflowClientControllerFactory;
        private IDisInteractionService _disInteractionService;
        private readonly DelegateCommand _createPatientCommand;
        private ServerStatisticViewModel _serverStatistic;
        /// <summary>
        /// Key of the view last reported by ViewActivateEvent; IsHeadersTabAreaVisible reads it, so
        /// it must be stored before that property is raised.
        /// </summary>
        private string _currentViewKey;
        private string _userContextInformation;
        /// <summary>
        /// Raw flag behind NeedToSubscribeSMS; the public getter also requires the B2B network to
        /// be configured, so setting this alone does not make the reminder visible.
        /// </summary>
        private bool _needToSubscribeSMS;
        private string _pharmacyInformation;
        private string _responsiblePharmacist;
        private EnumCanadaProvince _province;
        private bool _hasCertificateSerialNumber;
        private bool _providerStatusRed;
        private bool _providerStatusGreen;
        /// <summary>
        /// Culture name captured by the first call to UpdateActiveCultureName in a session;
        /// OnApplicationUnlock compares it with the thread culture to restore the session language
        /// after another user changed it.
        /// </summary>
        private string _sessionActiveCultureName;
        /// <summary>
        /// Application user read from the CDM client by UpdateSMSConfig; the PharmacyLink
        /// properties, the profile dialog and the mobile phone reminder all read this cached copy
        /// rather than calling the service again.
        /// </summary>
        private ApplicationUserDataContract _applicationUser;
        private bool _shellSmartPopupVisible;
        private bool _isRequestAACPriceModalVisible;
        private readonly Lazy<IPrescriptionPRAModalViewModel> _detailProductPrescriptionPraModalViewModelLazy;
        private IContainerViewModel _shellSmartPopupDataContext;
        private readonly Lazy<ICancelReasonViewModel> _cancelReasonViewModelLazy;

        #endregion

        /// <summary>
        /// Provider statuses from the previous check, used to notify only new, changed or still
        /// suspended providers; reset to null on every user context change so the next check treats
        /// each suspended provider as new.
        /// </summary>
        private IEnumerable<ExternalProviderStatusDataContract> lastProvidersStatusInformation;

        #region Constructor

        /// <summary>
        /// Sets the controllers and clients, builds the shell's commands and subscribes its handlers.
        /// </summary>
        public ShellViewModel(
            IShellController controller,
            Func<IPharmacyCdmServiceSimpleClient> cdmClient,
            Func<IViewportManager> viewportManagerFactory,
            IUserContextManager userContextManager,
            Func<IWorkflowClientController> workflowClientControllerFactory,
            Func<IPrescriptionPRAModalViewModel> prescriptionPraModalViewModelFactory,
            Func<IServerStatisticController> serverStatisticControllerFactory)
            : base(typeof(ShellViewModel).Name)
        {
            _controller = controller;
            _cdmClient = cdmClient;
            // The viewport manager, workflow controller and PRA modal are wrapped in Lazy so their
            // factories run on first use instead of at construction.
            _viewportManager = new Lazy<IViewportManager>(viewportManagerFactory);
            _userContextManager = userContextManager;
            _workflowClientControllerFactory = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);
            _detailProductPrescriptionPraModalViewModelLazy = new Lazy<IPrescriptionPRAModalViewModel>(prescriptionPraModalViewModelFactory);
            _cancelReasonViewModelLazy = GetViewModelFactory<ICancelReasonViewModel>();
            ServerStatistic = new ServerStatisticViewModel(serverStatisticControllerFactory);
            // The shell starts enabled; the setter raises a change only when the value differs.
            IsShellEnabled = true;

            _createPatientCommand = new DelegateCommand(DoCreate);
            // The ribbon's create-patient button finds PatientCreateCommand by its name.
            RegisterCommands(this, ButtonCommandContext.Patient);
            ShowHelpCommand = new DelegateCommand(LoadHelpWindow);
            ContactUsCommand = new DelegateCommand(LoadContactUsWindow);
            ShowLiveChatCommand = new DelegateCommand(LoadLiveChatWindow);
            ActivateEHRSessionCommand = new DelegateCommand(ExecuteActivateEHRSession);
            // Commands built with a CanExecute delegate are re-evaluated only when
            // RaiseCanExecuteChanged is called, which RefreshEHRSession, OnApplicationUnlock,
            // OnUserLogin, UpdateLanguageCommand and the HasCertificateSerialNumber setter do for
            // their respective commands.
            ResetEHRCertificateCommand = new DelegateCommand(ExecuteResetEHRCertificate, CanExecuteResetEHRCertificate);
            ShowDsqViewerCommand = new DelegateCommand(ShowDsqViewer);
            ExitCommand = new DelegateCommand<object>(AppExit);
            WindowClosingCommand = new DelegateCommand<CancelEventArgs>(OnClosing);
            WindowLoadedCommand = new DelegateCommand<RoutedEventArgs>(OnLoaded);
            ShowDevelopmentToolsCommand = new DelegateCommand(OnShowDevelopmentTools);
            ChangePasswordCommand = new DelegateCommand(ChangePassword, CanExecuteChangePassword);
            ManageMyProfileCommand = new DelegateCommand(ManageMyProfileCommandExecute);
            ShowProviderStatusCommand = new DelegateCommand(ShowProviderStatus, CanShowProviderStatus);
            LockCommand = new DelegateCommand(Lock, CanLock);
            LogoutCommand = new DelegateCommand(ExecuteLogout);
            ProfileSimulatorCommand = new DelegateCommand(LoadProfileSimulatorWindow);
            PriceQuoteCommand = new DelegateCommand(LoadPriceQuoteWindow);
            MarChartEditorCommand = new DelegateCommand(LoadMarChartEditorWindow);
            CompliancePackEditorCommand = new DelegateCommand(CompliancePackEditorWindow);
            CarePlanTemplateCommand = new DelegateCommand(CarePlanTemplateWindow);
            CommunicationTemplateManagerCommand = new DelegateCommand(CommunicationTemplateManagerWindow, CommunicationTemplateManagerWindowCanExecute);
            PaperClaimCardTemplateCommand = new DelegateCommand(PaperClaimCardTemplateCommandWindow);
            PrescriptionLogCommand = new DelegateCommand(LoadPrescriptionLogWindow);
            OrderingCommand = new DelegateCommand(LoadOrderingWebSite);
            UserAccountsManagementCommand = new DelegateCommand(LoadUserAccountsManagement);
            DisChangePasswordCommand = new DelegateCommand(ExecuteDisChangePassword, CanExecuteDisChangePassword);
            DisUserPreferenceCommand = new DelegateCommand(ExecuteDisUserPreference, CanExecuteDisUserPreference);
            DisLogoutCommand = new DelegateCommand(ExecuteDisLogoutLogin, CanExecuteDisLogoutLogin);
            DisSearchHealthProfessionnalCommand = new DelegateCommand(LoadSearchHealthProfessionnalWindow);
            DisSearchLocationCommand = new DelegateCommand(LoadSearchLocationWindow);
            CommerceLaunchCommand = new DelegateCommand(CommerceExternalBrowserLaunch);
            SetEnglishLanguageCommand = new DelegateCommand(SetEnglishLanguage, CanSetEnglishLanguage);
            SetFrenchLanguageCommand = new DelegateCommand(SetFrenchLanguage, CanSetFrenchLanguage);
            LaunchSrFaxOnlineFaxServiceCommand = new DelegateCommand(LaunchSrFaxOnlineFaxServiceCommandExecute);
            ShowAccessKeysListCommand = new DelegateCommand(ShowAccessKeysListCommandExecute);
            ShowAboutCommand = new DelegateCommand(ShowAboutCommandExecute);
            SearchReceiptCommand = new DelegateCommand(SearchReceiptCommandExecute);
            ServicesStatusCommand = new DelegateCommand(ServicesStatusCommandExecute);
            ClientPerformanceCommand = new DelegateCommand(ClientPerformanceCommandExecute);
            ManagementOpeningHoursCommand = new DelegateCommand(ManagementOpeningHoursCommandExecute);
            UserPermissionManagementLoginCommand = new DelegateCommand(UserPermissionManagementLoginCommandExecute);
            CreateUserCommand = new DelegateCommand(CreateUserCommandExecute);
            ResetPasswordCommand = new DelegateCommand(ResetPasswordCommandExecute);
            ManageProductsCommand = new DelegateCommand(ManageProductsCommandExecute);
            QuickProductCreationCommand = new DelegateCommand(QuickProductCreationCommandExecute);
            AddPackCommand = new DelegateCommand(AddPackCommandExecute);

            // F1 (the Help command) in the shell window opens the help page.
            CommandManager.RegisterClassCommandBinding(typeof(Pharmacy.Presentation.Shell.Views.ShellView), new CommandBinding(ApplicationCommands.Help, HelpCommandExecuted));

            // All handlers below are subscribed once for the lifetime of the view model; most of
            // them only raise property changes, so the window's bindings follow context, login,
            // view and DIS changes.
            EventManager.Subscribe<UserContextChangedEvent>(OnUserContextChangedEvent);
            EventManager.Subscribe<UserConnectedEvent>(OnUserConnectedEvent);
            EventManager.Subscribe<UserLoginEvent>(OnUserLogin);
            EventManager.Subscribe<UserPreferenceDisEvent>(OnUserPreference);
            EventManager.Subscribe<ApplicationUnlockEvent>(OnApplicationUnlock);
            EventManager.Subscribe<InstantiateDefaultViewEvent>(InstantiateDefaultViewEventRaised);
            EventManager.Subscribe<ViewActivateEvent>(ViewActivateEventRaised);
            EventManager.Subscribe<RefreshPatientDetailHeaderEvent>(RefreshPatientDetailHeader);
            EventManager.Subscribe<FastUserAccessLogoutEvent>(OnFastUserAccessLogoutEvent);
            EventManager.Subscribe<ShortcutKeyEvent>(OnShortcutKeyEvent);
            EventManager.Subscribe<UserCertificateEvent>(OnUserCertificateEvent);
            EventManager.Subscribe<ProviderStatusRefreshEvent>(OnProviderStatusRefreshEvent);
            EventManager.Subscribe<DisOnlineEvent>(OnDisOnlineEvent);
            EventManager.Subscribe<ShowRequestAACPriceEvent>(OnShowAACPrice);
            EventManager.Subscribe<ShowShellSmartPopupEvent>(OnShowShellSmartPopupEvent);
            EventManager.Subscribe<ShowCancelReasonEvent>(OnShowCancelReasonEvent, true);
            EventManager.Subscribe<SMSConfigChangedEvent>(OnSMSConfigChangedEvent);
        }

        #endregion

        /// <summary>
        /// Resolves the viewport manager on first access through the factory given to the
        /// constructor; later accesses reuse the same instance.
        /// </summary>
        private IViewportManager ViewportManager
        {
            get { return _viewportManager.Value; }
        }

        private IWorkflowClientController WorkflowClientController
        {
            get { return _workflowClientControllerFactory.Value; }
        }

        /// <summary>
        /// Resolved from the view model container on first access and cached in the field; every
        /// later call returns the same service.
        /// </summary>
        private IDisInteractionService DisInteractionService
        {
            get
            {
                if (_disInteractionService == null)
                {
                    _disInteractionService = ViewModelFactory.ViewModelContainer.Resolve<IDisInteractionService>();
                }

                return _disInteractionService;
            }
        }

        public ICommand PatientCreateCommand
        {
            get { return _createPatientCommand; }
        }

        /// <summary>
        /// True only when the cached application user exists and one of its tenant third-party
        /// configurations has the B2B network unique id; a null user or null list gives false.
        /// </summary>
        private bool HasPharmacyLinkB2BNetworkConfigured
        {
            get
            {
                var tenantThirdPartyConfiguration = _applicationUser != null ? _applicationUser.TenantThirdPartyConfiguration : null;
                return tenantThirdPartyConfiguration != null &&
                       tenantThirdPartyConfiguration.Where(i => i.ThirdParty.UniqueId == ConstantUniqueIds.PharmacyLinkB2BNetworkUniqueId).Any();
            }
        }

        /// <summary>
        /// Same check as the B2B property, against the patient network unique id; it gates the
        /// communication template manager entries.
        /// </summary>
        private bool HasPharmacyLinkPatientNetworkConfigured
        {
            get
            {
                var tenantThirdPartyConfiguration = _applicationUser != null ? _applicationUser.TenantThirdPartyConfiguration : null;
                return tenantThirdPartyConfiguration != null &&
                       tenantThirdPartyConfiguration.Where(i => i.ThirdParty.UniqueId == ConstantUniqueIds.PharmacyLinkPatientNetworkUniqueId).Any();
            }
        }

        /// <summary>
        /// Tells the workflow controller to release the owner observer of the user who was logged
        /// out by fast user access.
        /// </summary>
        private void OnFastUserAccessLogoutEvent(FastUserAccessLogoutEvent fastUserAccessLogoutEvent)
        {
            WorkflowClientController.ReleaseOwnerObserver(fastUserAccessLogoutEvent.UserUid);
        }

        /// <summary>
        /// Each shortcut matches only when Control is the sole modifier and the key is going down,
        /// so Ctrl+Shift+H does nothing here. Ctrl+F1 is consumed silently when live chat is off
        /// and does not set Handled; the other three mark the event handled.
        /// </summary>
        private void OnShortcutKeyEvent(ShortcutKeyEvent e)
        {
            if (e.Key == Key.F1 && e.Modifiers == ModifierKeys.Control && e.IsKeyDown)
            {
                if (IsLiveChatActive)
                {
                    LoadLiveChatWindow();
                }
                return;
            }

            if (e.Key == Key.H && e.Modifiers == ModifierKeys.Control && e.IsKeyDown)
            {
                e.Handled = true;
                DoCreate();
                return;
            }

            if (e.Key == Key.Down && e.Modifiers == ModifierKeys.Control && e.IsKeyDown)
            {
                e.Handled = true;
                SelectNextPatientWorkflow(reverse: false);
                return;
            }

            if (e.Key == Key.Up && e.Modifiers == ModifierKeys.Control && e.IsKeyDown)
            {
                e.Handled = true;
                SelectNextPatientWorkflow(reverse: true);
                return;
            }
        }

        private void OnShowDevelopmentTools()
        {
            EventManager.Publish(new ShowDevelopmentToolsEvent());
        }

        #region IModalOverlay implementation

        /// <summary>
        /// Passes null to the helper; StillModalExistsAfterClose is the variant that asks about a
        /// specific modal being closed.
        /// </summary>
        public bool IsModalOverlayVisible
        {
            get { return ModalOverlayHelper.IsModalOverlayVisible(null); }
        }

        public bool StillModalExistsAfterClose(object modalToClose)
        {
            return ModalOverlayHelper.StillModalExistsAfterClose(modalToClose);
        }

        /// <summary>
        /// Only re-raises the visibility; the helper holds the actual modal state.
        /// </summary>
        protected override void ActivateModalOverlay(ActivateModalChangeEvent activateModalChangeEvent)
        {
            RaisePropertyChanged(() => IsModalOverlayVisible);
        }
        #endregion //IModalOverlay implementation

        private void OnUserCertificateEvent(UserCertificateEvent userCertificateEvent)
        {
            RefreshEHRSession();
        }

        private void OnProviderStatusRefreshEvent(ProviderStatusRefreshEvent eventData)
        {
            CheckProvidersStatusInformationCallback(eventData.ProviderStatusData);
        }

        /// <summary>
        /// Re-reads the system offline flag from configuration before refreshing, because the EHR
        /// getters read SystemDisOffline rather than the configuration.
        /// </summary>
        private void OnDisOnlineEvent(DisOnlineEvent disOnline)
        {
            SystemDisOffline = CheckDisWorkingOffline();
            RefreshEHRSession();
        }

        #region Properties

        public bool IsDebug
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Patient views show the header tabs only once a patient is selected; other views show
        /// them if the viewport manager lists the key as supporting header tabs, and every
        /// remaining view hides them. A null key at startup goes through the same static checks.
        /// </summary>
        public bool IsHeadersTabAreaVisible
        {
            get
            {
                if (Pharmacy.Presentation.ViewportManager.ViewportManager.IsPatientView(_currentViewKey))
                {
                    return IsPatientSelected;
                }

                if (Pharmacy.Presentation.ViewportManager.ViewportManager.IsViewSupportShowingHeaderTab(_currentViewKey))
                {
                    return true;
                }

                return false;
            }
        }

        public bool IsCommerceActivated
        {
            get
            {
                return ViewModelFactory.ApplicationContext.IsOnDemandServiceActive(OnDemandService.CommerceService);
            }
        }

        public ServerStatisticViewModel ServerStatistic
        {
            get { return _serverStatistic; }
            set
            {
                if (value != _serverStatistic)
                {
                    _serverStatistic = value;
                    RaisePropertyChanged(() => ServerStatistic);
                }
            }
        }
        #endregion

        #region Cyvivex help web page properties

        public DelegateCommand ShowHelpCommand { get; private set; }
        private void LoadHelpWindow()
        {
            //Create the help window to prealable to put it in the content of the form
            PresentationModule.CreateHelpView(ViewModelFactory.ViewModelContainer.Resolve<IViewFactory>());
            ViewportManager.RequestNavigate(ViewportViews.Help);
        }

        /// <summary>
        /// Handler for the F1 class command binding registered in the constructor; it opens the
        /// same help view as ShowHelpCommand.
        /// </summary>
        private void HelpCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            //Create the help window to prealable to put it in the content of the form
            PresentationModule.CreateHelpView(ViewModelFactory.ViewModelContainer.Resolve<IViewFactory>());
            ViewportManager.RequestNavigate(ViewportViews.Help);
        }

        public DelegateCommand ContactUsCommand { get; private set; }
        private void LoadContactUsWindow()
        {
            ViewportManager.RequestNavigate(ViewportViews.ContactUsView);
        }

        public DelegateCommand ShowLiveChatCommand { get; private set; }

        /// <summary>
        /// Reads the on-demand function flags on every call, so the result follows configuration
        /// changes without a cached field.
        /// </summary>
        public bool IsLiveChatActive
        {
            get
            {
                return ViewModelFactory.ApplicationContext.GetConfiguration<OnDemandService>(ConfigurationProperty.OnDemandFunctionsActivation).HasFlag(OnDemandService.LiveChat);
            }
        }

        /// <summary>
        /// Collects the help and live-chat URLs, the active user's full name, the tenant's pharmacy
        /// index (empty when no workstation tenant), the pharmacy name, the UI language, and the
        /// dev-group flag into one argument string for the external chat process.
        /// </summary>
        private void LoadLiveChatWindow()
        {
            var tenant = ViewModelFactory.ApplicationContext.GetCurrentWorkstationTenant();
            string args = new LiveChatParameters(ViewModelFactory.ApplicationContext.GetConfiguration<string>(ConfigurationProperty.CyvivexHelpUrl),
                                                 ViewModelFactory.ApplicationContext.GetConfiguration<string>(ConfigurationProperty.LiveChatWebPage),
                                                 ViewModelFactory.ApplicationContext.ActiveUser.FullName,
                                                 tenant != null ? tenant.PharmacyIndex : string.Empty,
                                                 ViewModelFactory.ApplicationContext.GetConfiguration<string>(ConfigurationProperty.PharmacyName),
                                                 Pharmacy.DataContract.Common.SoftwareLanguageDictionary.ConvertToSoftwareLanguage(System.Threading.Thread.CurrentThread.CurrentUICulture),
                                                 ViewModelFactory.ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.LiveChatIsDevGroup),
                                                 "Cyvivex").ToArgs();
            // The executable is expected next to the entry assembly; the process runs outside this
            // application and is not tracked afterwards.
            Process.Start(Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "Pharmacy.Presentation.LiveChat.exe"), args);
        }

        #endregion

        #region Shell enabled properties

        public bool IsShellEnabled
        {
            get { return _isShellEnabled; }
            set
            {
                if (value != _isShellEnabled)
                {
                    _isShellEnabled = value;
                    RaisePropertyChanged(() => IsShellEnabled);
                }
            }
        }

        #endregion

        #region Footer properties

        /// <summary>
        /// Set from each activated view's HasFooter; RibbonMenuVisibility and
        /// CommonRibbonRightVisibility derive from it, so they must be raised after this changes.
        /// </summary>
        public bool FooterVisibility
        {
            get { return _footerVisibility; }
            set
            {
                if (_footerVisibility != value)
                {
                    _footerVisibility = value;
                    RaisePropertyChanged(() => FooterVisibility);
                }
            }
        }

        #endregion Footer properties

        #region Transition state machine

        /// <summary>
        /// Set by ViewActivateEventRaised from the activated view key and read by
        /// CommonRibbonRightVisibility and the Print check for the fax entry.
        /// </summary>
        public ViewportIdType CurrentState { get; set; }

        /// <summary>
        /// Cleared when a non-patient view activates and set by RefreshPatientDetailHeader once the
        /// patient header reports it is loaded; it has no change notification of its own, so
        /// callers raise it explicitly.
        /// </summary>
        public bool IsPatientSelected { get; set; }

        #endregion

        #region Common Ribbon section

        public bool CommonRibbonVisibility
        {
            get { return false; } // since we are no longer using Common Ribbon sections
        }

        public bool RibbonMenuVisibility
        {
            get { return FooterVisibility; }
        }

        /// <summary>
        /// Only the product, product-from-MedNG, prescription and manufacturing states can show the
        /// right ribbon section, and then only when the footer is visible; for example, a
        /// Prescription view with HasFooter false shows nothing.
        /// </summary>
        public bool CommonRibbonRightVisibility
        {
            get
            {
                switch (CurrentState)
                {
                    case ViewportIdType.Produit:
                    case ViewportIdType.ProductCreateFromMedNG:
                    case ViewportIdType.Prescription:
                    case ViewportIdType.Manufacturing:
                        return FooterVisibility;
                    default:
                        return false;
                }
            }
        }

        #endregion

        #region Pending transactions ribbon properties
        public bool PendingTransactionsRibbonVisibility
        {
            get { return false; }
        }
        #endregion

        /// <summary>
        /// Order matters: CurrentState and _currentViewKey are updated and FooterVisibility is set
        /// before the derived ribbon and header properties are raised, because their getters read
        /// those values.
        /// </summary>
        private void ViewActivateEventRaised(ViewActivateEvent eventArg)
        {
            CurrentState = GetCurrentState(eventArg.ViewKey, true);
            if (!Pharmacy.Presentation.ViewportManager.ViewportManager.IsPatientView(eventArg.ViewKey))
            {
                IsPatientSelected = false;
            }

            _currentViewKey = eventArg.ViewKey;

            // The fax launch entry appears on the print view, so its configuration check is
            // refreshed on entering that state.
            if (CurrentState == ViewportIdType.Print)
            {
                RaisePropertyChanged(() => IsSrFaxConfigured);
            }

            FooterVisibility = eventArg.HasFooter;

            RaisePropertyChanged(() => CommonRibbonVisibility);
            RaisePropertyChanged(() => RibbonMenuVisibility);
            RaisePropertyChanged(() => CommonRibbonRightVisibility);
            RaisePropertyChanged(() => IsHeadersTabAreaVisible);
            RaisePropertyChanged(() => IsPatientSelected);
        }

        /// <summary>
        /// This event is used to update the Header Tab Area visibility
        /// </summary>
        /// <param name="headerEvent">Notification to raise the event</param>
        private void RefreshPatientDetailHeader(RefreshPatientDetailHeaderEvent headerEvent)
        {
            // A null event counts as not loaded, hiding the patient header tabs.
            IsPatientSelected = headerEvent != null && headerEvent.IsLoaded;
            RaisePropertyChanged(() => IsHeadersTabAreaVisible);
            RaisePropertyChanged(() => IsPatientSelected);
        }

        #region Shell cursor property
        public System.Windows.Input.Cursor ShellCursor
        {
            get { return _shellCursor; }
            set
            {
                if (_shellCursor == value)
                    return;
                _shellCursor = value;
                RaisePropertyChanged(() => ShellCursor);
            }
        }
        #endregion Shell cursor property

        /// <summary>
        /// Newfoundland and Labrador uses its own pair of header texts; within the chosen pair,
        /// EHROnline picks the logout text and otherwise the login text.
        /// </summary>
        public string DisLogoutLoginHeader
        {
            get
            {
                var headerLogin = IsDisNewfoundlandAndLabrador ? ShellViewModelResources.DisLoginEnable_Header : ShellViewModelResources.DisLogin_Header;
                var headerLogout = IsDisNewfoundlandAndLabrador ? ShellViewModelResources.DisLogoutOffline_Header : ShellViewModelResources.DisLogout_Header;
                return EHROnline ? headerLogout : headerLogin;
            }
        }

        public bool IsDisLoginLogoutVisible
        {
            get
            {
                return IsDisNewfoundlandAndLabrador;
            }
        }

        public string UserContextInformation
        {
            get { return _userContextInformation; }
            private set
            {
                _userContextInformation = value;
                RaisePropertyChanged(() => UserContextInformation);
            }
        }

        /// <summary>
        /// Visible only when the B2B network is configured and the user has no mobile number and
        /// has not opted out, as set by UpdateSMSConfig or the profile dialog.
        /// </summary>
        public bool NeedToSubscribeSMS
        {
            get { return HasPharmacyLinkB2BNetworkConfigured && _needToSubscribeSMS; }
            private set
            {
                _needToSubscribeSMS = value;
                RaisePropertyChanged(() => NeedToSubscribeSMS);
            }
        }

        public string PharmacyInformation
        {
            get { return _pharmacyInformation; }
            private set
            {
                _pharmacyInformation = value;
                RaisePropertyChanged(() => PharmacyInformation);
            }
        }

        public bool IsPharmacyInformationVisible
        {
            get
            {
                return ViewModelFactory.ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.DisplayTenantNameInCyvivexHeader);
            }
        }

        /// <summary>
        /// Holds the title plus responsible name built in RefreshProperty; it is hidden when the
        /// active user is the responsible one.
        /// </summary>
        public string ResponsiblePharmacist
        {
            get { return _responsiblePharmacist; }
            private set
            {
                _responsiblePharmacist = value;
                RaisePropertyChanged(() => ResponsiblePharmacist);
            }
        }

        public bool IsResponsiblePharmacistVisible
        {
            get
            {
                return !ViewModelFactory.ApplicationContext.ActiveUserIsResponsible;
            }
        }

        /// <summary>
        /// Setting the province refreshes every province-dependent flag and the whole EHR session
        /// display, so RefreshProperty and the user-context reset both trigger a full EHR refresh
        /// through this setter.
        /// </summary>
        public EnumCanadaProvince Province
        {
            get { return _province; }
            private set
            {
                _province = value;
                RaisePropertyChanged(() => Province);
                RaisePropertyChanged(() => IsDisNewfoundlandAndLabrador);
                RaisePropertyChanged(() => IsDisQuebec);
                RaisePropertyChanged(() => IsDisLoginLogoutVisible);
                RefreshEHRSession();
            }
        }

        /// <summary>
        /// True when the user is neither working offline nor logged in and the system is not
        /// offline, i.e. no DIS login has happened yet in this state.
        /// </summary>
        public bool EHRUserNeverTriedToLogOn
        {
            get
            {
                return !ViewModelFactory.ApplicationContext.DisUserWorkingOffline &&
                    !SystemDisOffline &&
                    !ViewModelFactory.ApplicationContext.DisUserLogged;
            }
        }

        /// <summary>
        /// The setter also re-evaluates the reset-certificate command, so any read of
        /// ActiveValidUserDisCredentials, which assigns this, updates that command too.
        /// </summary>
        public bool HasCertificateSerialNumber
        {
            get { return _hasCertificateSerialNumber; }
            set
            {
                _hasCertificateSerialNumber = value;
                ResetEHRCertificateCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Shows the reset label when a certificate serial is known and the initialize label
        /// otherwise, matching the two branches of ExecuteResetEHRCertificate.
        /// </summary>
        public string ResetEHRCertificateText
        {
            get
            {
                return HasCertificateSerialNumber ?
                ShellViewModelResources.ResetEHRCertificateHeader :
                ShellViewModelResources.InitializeEHRCertificateHeader;
            }
        }

        /// <summary>
        /// With no active DIS credential, it reads the user record from the CDM service and reports
        /// whether a certificate serial number is stored; with a credential, it treats the serial
        /// as present and requires valid credentials and online work. Each read, including those
        /// triggered by RefreshEHRSession, calls the service in the first case.
        /// </summary>
        public bool ActiveValidUserDisCredentials
        {
            get
            {
                if (ViewModelFactory.ApplicationContext.ActiveDisCredential == null)
                {
                    if (ViewModelFactory.ApplicationContext.ActiveUser == null)
                    {
                        return false;
                    }

                    // A missing user record counts as having no certificate.
                    ApplicationUserDataContract applicationUser = _cdmClient().ReadApplicationUserByUniqueId(ViewModelFactory.ApplicationContext.ActiveUser.UserUid);
                    HasCertificateSerialNumber = applicationUser != null && !String.IsNullOrEmpty(applicationUser.CertificateSerialNumber);
                    return HasCertificateSerialNumber;
                }
                HasCertificateSerialNumber = true;
                return ViewModelFactory.ApplicationContext.ActiveDisCredential != null &&
                    ViewModelFactory.ApplicationContext.ActiveDisCredential.HasValidUserCredentials &&
                    !ViewModelFactory.ApplicationContext.DisUserWorkingOffline;
            }
        }

        public bool EHRSessionActivate
        {
            get
            {
                return !ViewModelFactory.ApplicationContext.DisUserWorkingOffline &&
                    !SystemDisOffline &&
                    ViewModelFactory.ApplicationContext.DisUserLogged;
            }
        }

        /// <summary>
        /// Combining the two getters cancels the logged-in test: with the user not working offline
        /// and the system online, it is true whether or not the user is logged in; if either
        /// offline flag is set, it is false.
        /// </summary>
        public bool EHROnline
        {
            get
            {
                return EHRUserNeverTriedToLogOn || EHRSessionActivate;
            }
        }

        /// <summary>
        /// Shown only for an activated Quebec DIS, a user with a DSQ key, and a user who has
        /// already tried to log on (logged in, or working offline, or with the system offline).
        /// </summary>
        public bool EHRSessionActivateVisible
        {
            get
            {
                return IsQuebecDisActivated
                    && ViewModelFactory.ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.UserHasADsqKey)
                    && !EHRUserNeverTriedToLogOn;
            }
        }

        public bool EHROnlineVisible
        {
            get { return IsDisNewfoundlandAndLabrador; }
        }

        public string LockToolTip
        {
            get
            {
                return Pharmacy.Presentation.Shell.Views.Resources.ShellView.LockTextBlock_Text;
            }
        }

        /// <summary>
        /// Picks the none tooltip before any login attempt, the off tooltip when the session is not
        /// active, and the on tooltip otherwise, adding the certificate's additional information on
        /// a new line when present.
        /// </summary>
        public string EHRSessionActivateToolTip
        {
            get
            {
                if (EHRUserNeverTriedToLogOn)
                {
                    return Pharmacy.Presentation.Shell.Resources.Global.EHRSessionActivateButtonNone_ToolTip;
                }

                if (!EHRSessionActivate)
                {
                    return Pharmacy.Presentation.Shell.Resources.Global.EHRSessionActivateButtonOFF_ToolTip;
                }

                if (ViewModelFactory.ApplicationContext.ActiveDisCredential != null
                    && ViewModelFactory.ApplicationContext.ActiveDisCredential.CertificateInformation != null
                    && !string.IsNullOrEmpty(ViewModelFactory.ApplicationContext.ActiveDisCredential.CertificateInformation.AdditionnalInformation))
                {
                    return Pharmacy.Presentation.Shell.Resources.Global.EHRSessionActivateButtonON_ToolTip + Environment.NewLine + ViewModelFactory.ApplicationContext.ActiveDisCredential.CertificateInformation.AdditionnalInformation;
                }

                return Pharmacy.Presentation.Shell.Resources.Global.EHRSessionActivateButtonON_ToolTip;
            }
        }

        public string EHROnlineToolTip
        {
            get
            {
                return EHROnline ? Pharmacy.Presentation.Shell.Resources.Global.DISIsOnline_ToolTip : Pharmacy.Presentation.Shell.Resources.Global.DISIsOffline_ToolTip;
            }
        }

        public DelegateCommand ActivateEHRSessionCommand
        {
            get; private set;
        }

        /// <summary>
        /// Only prompts when the user is not logged in; an already active session makes the command
        /// a no-op.
        /// </summary>
        private void ExecuteActivateEHRSession()
        {
            if (!ViewModelFactory.ApplicationContext.DisUserLogged)
            {
                ShowDisLogin(DisAuthenticationStage.Login);
            }
        }

        public DelegateCommand ResetEHRCertificateCommand
        {
            get;
        }

        /// <summary>
        /// Initialization applies only before a DIS login, for a Quebec DIS that is online, to a
        /// user with a DSQ key who has no certificate serial on record yet.
        /// </summary>
        private bool CanInitializeEHRCertificate
        {
            get
            {
                return !ViewModelFactory.ApplicationContext.DisUserLogged &&
                    ViewModelFactory.ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.UserHasADsqKey)
                    && IsQuebecDisActivated && IsDisSystemOnline && !HasCertificateSerialNumber;
            }
        }

        private bool CanResetEHRCertificate
        {
            get
            {
                return HasCertificateSerialNumber;
            }
        }

        private bool CanExecuteResetEHRCertificate()
        {
            return CanInitializeEHRCertificate || CanResetEHRCertificate;
        }

        /// <summary>
        /// Initialize takes precedence: it reconnects directly. Otherwise, when a serial exists,
        /// the reset dialog opens modally and the connection is reloaded only if the dialog's view
        /// model asks for it after closing.
        /// </summary>
        private void ExecuteResetEHRCertificate()
        {
            if (CanInitializeEHRCertificate)
            {
                ReloadEHRConnection();
            }
            else if (CanResetEHRCertificate)
            {
                var resetEHRCertificateView = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<ResetEHRCertificateView>();
                var resetEHRCertificateViewModal = (ResetEHRCertificateViewModel)resetEHRCertificateView.DataContext;
                resetEHRCertificateView.ShowDialog();
                if (resetEHRCertificateViewModal.ReloadEHRConnection)
                {
                    ReloadEHRConnection();
                }
            }
        }

        /// <summary>
        /// Stops the patient file search first, then clears the logged flag and credential of an
        /// active session and refreshes the header before asking for a new login.
        /// </summary>
        private void ReloadEHRConnection()
        {
            WorkflowClientController.StartSearchPatientFile(false);
            if (ViewModelFactory.ApplicationContext.DisUserLogged)
            {
                ViewModelFactory.ApplicationContext.DisUserLogged = false;
                ViewModelFactory.ApplicationContext.ActiveDisCredential = null;
                RaisePropertyChanged(() => DisLogoutLoginHeader);
                RaisePropertyChanged(() => EHROnline);
            }
            ShowDisLogin(DisAuthenticationStage.Login);
        }

        /// <summary>
        /// Central refresh for every EHR-derived binding and for the three DIS commands whose
        /// CanExecute reads the offline flags; call it after any change to DIS login, offline or
        /// province state.
        /// </summary>
        private void RefreshEHRSession()
        {
            RaisePropertyChanged(() => EHRSessionActivate);
            RaisePropertyChanged(() => EHRSessionActivateToolTip);
            RaisePropertyChanged(() => EHROnline);
            RaisePropertyChanged(() => EHROnlineToolTip);
            RaisePropertyChanged(() => DisLogoutLoginHeader);
            RaisePropertyChanged(() => DisUserPreferenceHeader);
            RaisePropertyChanged(() => ActiveValidUserDisCredentials);
            RaisePropertyChanged(() => EHRSessionActivateVisible);
            RaisePropertyChanged(() => ResetEHRCertificateText);
            DisLogoutCommand.RaiseCanExecuteChanged();
            DisChangePasswordCommand.RaiseCanExecuteChanged();
            DisUserPreferenceCommand.RaiseCanExecuteChanged();
        }

        public DelegateCommand ShowDsqViewerCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// Depends only on the DsqViewer flag in the on-demand function configuration.
        /// </summary>
        public bool CanShowDsqViewer
        {
            get
            {
                OnDemandService onDemandService = ViewModelFactory.ApplicationContext.GetConfiguration<OnDemandService>(ConfigurationProperty.OnDemandFunctionsActivation);
                return onDemandService.HasFlag(OnDemandService.DsqViewer);
            }
        }

        /// <summary>
        /// Nothing happens when the user has no certificate serial. Otherwise the smart card's USB
        /// hub is connected using the hub configuration and the user's smart card port, then the
        /// viewer is started with the configured URL.
        /// </summary>
        private void ShowDsqViewer()
        {
            var applicationUser = _cdmClient().ReadApplicationUserByUniqueId(ViewModelFactory.ApplicationContext.ActiveUser.UserUid);
            if (!String.IsNullOrEmpty(applicationUser.CertificateSerialNumber))
            {
                string ipUsbHubHote = ViewModelFactory.ApplicationContext.GetConfiguration<string>(ConfigurationProperty.UsbNetworkHubIp);
                string vIdUsbHub = ViewModelFactory.ApplicationContext.GetConfiguration<string>(ConfigurationProperty.UsbNetworkHubVId);
                bool isActiveUsbHub = ViewModelFactory.ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.UsbNetworkHubActivate);
                string visualiseurUrl = ViewModelFactory.ApplicationContext.GetConfiguration<string>(ConfigurationProperty.DsqViewerUrl);

                // The certificate is looked up in the current user's store by the serial read from
                // the user record.
                CertificateInfo certificateInfo = new CertificateInfo()
                {
                    Location = StoreLocation.CurrentUser,
                    SerialNumber = applicationUser.CertificateSerialNumber
                };

                SilexUsbHub.ConnectForCertificate(vIdUsbHub, ipUsbHubHote, isActiveUsbHub, certificateInfo, applicationUser.DisSmartCardUsbPort);

                Pharmacy.Presentation.Helpers.VisualiseurHelper.Start(visualiseurUrl, ServiceLocator.Current.GetInstance<IApplicationLogger>(), ViewModelFactory.ApplicationContext.ActiveUser);
            }
        }

        //Exit command
        public DelegateCommand<object> ExitCommand { get; private set; }

        public DelegateCommand<CancelEventArgs> WindowClosingCommand { get; private set; }

        // Window loaded command
        public DelegateCommand<RoutedEventArgs> WindowLoadedCommand { get; private set; }

        public DelegateCommand ShowDevelopmentToolsCommand { get; private set; }

        /// <summary>
        /// Does not cancel the close: it unregisters the message box manager, stops the inactivity
        /// timer and publishes ExitEvent for other modules to react.
        /// </summary>
        public void OnClosing(CancelEventArgs cancelEventArgs)
        {
            Pharmacy.Presentation.MessageBoxManager.MessageBoxManager.Unregister(EventManager);
            StopUserInactivityTimer();
            EventManager.Publish(new ExitEvent());
        }

        /// <summary>
        /// This event is raised after the MainWindow.xaml has finished Loading. It could be used if some municipality setting is required 
        /// to be done on startup
        /// </summary>
        /// <param name="e">Contains all the loaded event data</param>
        public void OnLoaded(RoutedEventArgs e)
        {
            StartUserInactivityTimer();
        }

        private void StartUserInactivityTimer()
        {
            var delay = ViewModelFactory.ApplicationContext.GetConfiguration<int>(ConfigurationProperty.LogoffInactivityDelay);
            // A delay of zero or less leaves no timer, so inactivity never logs the user out.
            if(delay > 0)
            {
                _inactivityTimer = new InactivityTimer(delay);
                _inactivityTimer.Inactivity += UserInactivityDetected;
            }
        }

        /// <summary>
        /// Does nothing when no timer exists, so closing the window without a configured delay is
        /// fine.
        /// </summary>
        private void StopUserInactivityTimer()
        {
            if (_inactivityTimer != null)
            {
                _inactivityTimer.Dispose();
                _inactivityTimer.Inactivity -= UserInactivityDetected;
                _inactivityTimer = null;
            }
        }

        /// <summary>
        /// A locked application, whether locked alone or locked and pushed, is not logged out; in
        /// any other state inactivity logs out with userInitiated false.
        /// </summary>
        private void UserInactivityDetected(object sender, EventArgs e)
        {
            if (ViewModelFactory.ApplicationContext.State != ApplicationContextState.Locked && ViewModelFactory.ApplicationContext.State != ApplicationContextState.LockedAndPushed)
            {
                Logout(false);
            }
        }

        private static void AppExit(object commandArg)
        {
            Application.Current.Shutdown();
        }

        public DelegateCommand ChangePasswordCommand { get; private set; }

        public DelegateCommand ManageMyProfileCommand { get; private set; }
        private void ManageMyProfileCommandExecute()
        {
            ManageMyProfileView manageMyProfileView = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<ManageMyProfileView>();
            var manageMyProfileViewModel = (ManageMyProfileViewModel)manageMyProfileView.DataContext;

            manageMyProfileViewModel.LoadApplicationUser(ViewModelFactory.ApplicationContext.ActiveUser.UserUid);

            manageMyProfileView.ShowDialog();

            if (manageMyProfileViewModel.ReloadEHRConnection)
            {
                ReloadEHRConnection();
            }
            if (string.IsNullOrEmpty(manageMyProfileViewModel.MobilePhoneNumber) && _applicationUser != null && !_applicationUser.NeverSubscribeSMS)
            {
                NeedToSubscribeSMS = true;
            }
            else
            {
                NeedToSubscribeSMS = false;
            }
        }

        /// <summary>
        /// Loads the provider statuses into the dialog's view model before showing it modally.
        /// </summary>
        private void ShowProviderStatus()
        {
            var view = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<ProvidersStatusView>();
            var viewModal = (ProvidersStatusViewModel)view.DataContext;
            viewModal.LoadProviderStatusInformation();
            view.ShowDialog();
        }

        private bool CanShowProviderStatus()
        {
            return true;
        }

        /// <summary>
        /// Entries with no ExternalProvider are dropped first; if none remain, no notification is
        /// shown.
        /// </summary>
        private void ShowProviderStatusNotification(IEnumerable<ExternalProviderStatusDataContract> providerStatusData)
        {
            if (providerStatusData != null && providerStatusData.Any())
            {
                providerStatusData = providerStatusData.Where(i => i.ExternalProvider != null);
            }

            if (providerStatusData != null && providerStatusData.Any())
            {
                // Automation runs never show the notification view.
                if (ClientIsAutomation())
                    return;

                var parameterCollection = new ViewParameterCollection
                {
                    {"ProviderStatusNotified", providerStatusData}
                };

                // Navigation is queued on the UI thread because provider status callbacks may
                // arrive on another thread.
                Dispatcher.LaunchInUiThread(() => ViewportManager.RequestNavigate(ViewportViews.ProvidersStatusNotificationView, parameterCollection), DispatcherPriority.Normal);
            }
        }

        /// <summary>
        /// Reads the IsAutomation application setting; a missing key, an unparsable value or any
        /// exception while reading gives false, and only a value that parses as true returns true.
        /// </summary>
        private bool ClientIsAutomation()
        {
            try
            {
                var config = System.Configuration.ConfigurationManager.AppSettings["IsAutomation"];
                var result = false;
                if (config != null)
                {
                    bool.TryParse(config, out result);
                }
                return result;

            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Set together with IsProviderStatusGreen by the status callback, which keeps the two
        /// opposite.
        /// </summary>
        public bool IsProviderStatusRed
        {
            get
            {
                return _providerStatusRed;
            }
            set
            {
                if (_providerStatusRed == value)
                {
                    return;
                }
                _providerStatusRed = value;
                RaisePropertyChanged("IsProviderStatusRed");
            }
        }

        public bool IsProviderStatusGreen
        {
            get
            {
                return _providerStatusGreen;
            }
            set
            {
                if (_providerStatusGreen == value)
                {
                    return;
                }
                _providerStatusGreen = value;
                RaisePropertyChanged("IsProviderStatusGreen");
            }
        }


        public DelegateCommand ShowProviderStatusCommand { get; private set; }


        public DelegateCommand LockCommand { get; private set; }

        public DelegateCommand LogoutCommand { get; private set; }

        /// <summary>
        /// Mirrors CanLock so the view can bind the lock feature's visibility to the same rule.
        /// </summary>
        public bool FastUserAccessEnabled
        {
            get { return CanLock(); }
        }

        /// <summary>
        /// Locking needs fast user access to be on and the current user to lack the
        /// multi-organization connection role.
        /// </summary>
        private bool CanLock()
        {
            return ViewModelFactory.ApplicationContext.FastUserAccessMode != FastUserAccess.Disable && !ViewModelFactory.UserContextManager.HasCurrentUserRoleAccess(RoleAccessAdminTools.MultiOrganizationsConnection);
        }

        private void Lock()
        {
            ViewModelFactory.ApplicationContext.Lock(true, false);
        }

        /// <summary>
        /// The DIS session is closed first, with logOutApplication true so no DIS login prompt
        /// appears, then the application logs out, and finally the working-offline flag is reset
        /// for the next user.
        /// </summary>
        private void Logout(bool userInitiated)
        {
            ExecuteDisLogoutLogin(true);
            ViewModelFactory.ApplicationContext.Logout(userInitiated);
            ViewModelFactory.ApplicationContext.DisUserWorkingOffline = false;
        }

        private void ChangePassword()
        {
            _userContextManager.ChangePassword();
        }

        public string DisUserPreferenceHeader
        {
            get
            {
                return IsDisNewfoundlandAndLabrador ?
                    ShellViewModelResources.DisUserPreferenceNL_Header :
                    ShellViewModelResources.DisUserPreferenceAB_Header;
            }
        }

        public bool IsUserPreferenceVisible
        {
            get { return IsDisNewfoundlandAndLabrador; }
        }

        /// <summary>
        /// Checks only the first PHN entry; a patient whose first entry is empty counts as having
        /// no PHN even if later ones exist.
        /// </summary>
        public bool IsActivePatientPhnAvailable
        {
            get
            {
                PatientDataContract currentPatient = ViewModelFactory.ApplicationContext.ActivePatient;
                return currentPatient != null && currentPatient.PhnCollection != null &&
                       currentPatient.PhnCollection.FirstOrDefault() != null &&
                       !String.IsNullOrEmpty(currentPatient.PhnCollection.First().Phn);
            }
        }

        public bool IsDisQuebec
        {
            get { return ViewModelFactory.ApplicationContext.IsDisProvinceActivated(EnumCanadaProvince.Quebec); }
        }

        /// <summary>
        /// True when the Quebec DIS is not activated at all, or when it is and the DisSystemOffline
        /// configuration is false.
        /// </summary>
        public bool IsDisSystemOnline
        {
            get
            {
                return !ViewModelFactory.ApplicationContext.IsDisProvinceActivated(EnumCanadaProvince.Quebec) ||
                    !ViewModelFactory.ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.DisSystemOffline);
            }
        }

        public bool IsDisNewfoundlandAndLabrador
        {
            get { return ViewModelFactory.ApplicationContext.IsDisProvinceActivated(EnumCanadaProvince.NewfoundlandAndLabrador); }
        }

        public DelegateCommand ProfileSimulatorCommand { get; private set; }

        private static void LoadProfileSimulatorWindow()
        {
            ServiceLocator.Current.GetInstance<IViewportManager>().RequestNavigate(ViewportViews.ProfileSimulatorView);
        }

        public DelegateCommand PriceQuoteCommand { get; private set; }

        private static void LoadPriceQuoteWindow()
        {
            ServiceLocator.Current.GetInstance<IViewportManager>().RequestNavigate(ViewportViews.PriceQuoteView);
        }

        public DelegateCommand MarChartEditorCommand { get; private set; }

        /// <summary>
        /// Opens the medication administration record parameters in editor mode with only the MAR
        /// chart editor section enabled.
        /// </summary>
        private void LoadMarChartEditorWindow()
        {
            EventManager.Publish(new ShowPrintMedicationAdministrationRecordParametersEvent() { EnabledSection = EnabledOptionMedicationAdministrationRecord.MarChartEditor, EditorMode = true });
        }

        public DelegateCommand CompliancePackEditorCommand { get; private set; }
        /// <summary>
        /// Publishes the template manager event and then asks the shell ribbon popup to show the
        /// matching type; the other ribbon popup commands publish only the second event.
        /// </summary>
        private void CompliancePackEditorWindow()
        {
            EventManager.Publish(new ShowCompliancePackTemplateManagerEvent());
            EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent { Show = true, SmartPopupType = ShellRibbonMenuSmartPopupType.CompliancePackTemplateManager });
        }

        public DelegateCommand CarePlanTemplateCommand { get; private set; }
        private void CarePlanTemplateWindow()
        {
            EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent { Show = true, SmartPopupType = ShellRibbonMenuSmartPopupType.CarePlanTemplateManager });
        }

        public DelegateCommand CommunicationTemplateManagerCommand { get; private set; }
        private void CommunicationTemplateManagerWindow()
        {
            EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent { Show = true, SmartPopupType = ShellRibbonMenuSmartPopupType.CommunicationTemplateManager });
        }

        private bool CommunicationTemplateManagerWindowCanExecute()
        {
            return IsAccessToCommunicationTemplateManager;
        }

        public DelegateCommand PaperClaimCardTemplateCommand { get; private set; }
        private void PaperClaimCardTemplateCommandWindow()
        {
            EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent { Show = true, SmartPopupType = ShellRibbonMenuSmartPopupType.PaperClaimCardTemplateManager });
        }

        public DelegateCommand PrescriptionLogCommand { get; private set; }

        private static void LoadPrescriptionLogWindow()
        {
            ServiceLocator.Current.GetInstance<IViewportManager>().RequestNavigate(ViewportViews.PrescriptionLogView);
        }

        public DelegateCommand OrderingCommand { get; private set; }

        private void LoadOrderingWebSite()
        {
            PresentationModule.CreateOrderingView(ViewModelFactory.ViewModelContainer.Resolve<IViewFactory>());
            ServiceLocator.Current.GetInstance<IViewportManager>().RequestNavigate(ViewportViews.OrderingView);
        }

        public DelegateCommand UserAccountsManagementCommand { get; private set; }

        // Temporarily used to dispatch to new view
        private void LoadUserAccountsManagement()
        {
            // The central data manager view is created before navigation; the target page is built
            // from the configured CDM URL plus the role-based access path, with an authorization
            // header for that link type. ManagementOpeningHoursCommandExecute and
            // ManageProductsCommandExecute follow the same steps with other paths.
            PresentationModule.CreateCentralDataManagerView(ViewModelFactory.ViewModelContainer.Resolve<IViewFactory>());
            var viewportManager = ServiceLocator.Current.GetInstance<IViewportManager>();
            ViewportViews webBrowserView = ViewportViews.CentralDataManagerView;
            var viewParameterCollection = new ViewParameterCollection
            {
                    {  "ParameterShowCentralDataManager",
                       new WebAddress
                       {
                          Address = string.Format("{0}/Configurations/RoleBasedAccessManagement?calledByCyvivex=true", ViewModelFactory.ApplicationContext.GetConfiguration<string>(ConfigurationProperty.CdmUrl)),
                          AuthorizationHeader = ViewModelFactory.ApplicationContext.GetAuthorizationHeader(BrowserTypeLink.CentralDataManager),
                          TypeLink = BrowserTypeLink.CentralDataManager
                       }
                   }
             };
            viewportManager.RequestNavigate(webBrowserView, viewParameterCollection);
        }

        public DelegateCommand DisChangePasswordCommand { get; private set; }

        public DelegateCommand DisUserPreferenceCommand { get; private set; }
        public DelegateCommand DisLogoutCommand { get; private set; }

        public DelegateCommand DisSearchHealthProfessionnalCommand { get; private set; }

        public DelegateCommand DisSearchLocationCommand { get; private set; }

        public DelegateCommand CommerceLaunchCommand { get; private set; }

        /// <summary>
        /// Hands the configured URL to the operating system, which opens it in the default browser.
        /// </summary>
        private void CommerceExternalBrowserLaunch()
        {
            var url = ViewModelFactory.ApplicationContext.GetConfiguration<string>(ConfigurationProperty.CommerceUrl);
            Process.Start(url);
        }

        private bool CanExecuteDisUserPreference()
        {
            return !ViewModelFactory.ApplicationContext.DisUserWorkingOffline && !SystemDisOffline;
        }

        private DomainDataContract CurrentDomain { get; set; }

        /// <summary>
        /// Only users whose name contains "@" qualify; the part after the first "@" is the domain.
        /// For example "user@domainA" gives domain "domainA", which must be known to the CDM
        /// service and not LDAP-managed.
        /// </summary>
        private bool CanExecuteChangePassword()
        {
            if (ViewModelFactory.ApplicationContext == null || ViewModelFactory.ApplicationContext.ActiveUser == null || string.IsNullOrEmpty(ViewModelFactory.ApplicationContext.ActiveUser.UserName))
            {
                return false;
            }

            var userName = ViewModelFactory.ApplicationContext.ActiveUser.UserName;
            if (!userName.Contains("@"))
            {
                return false;
            }

            // With more than one "@", only the text between the first and second is used, so
            // "a@b@c" yields "b".
            var domainName = userName.Split('@')[1];

            // The domain is cached and fetched again only when the user's domain differs ignoring
            // case, which limits service calls when CanExecute is re-evaluated.
            if (CurrentDomain == null || !string.Equals(CurrentDomain.Name, domainName, StringComparison.InvariantCultureIgnoreCase))
            {
                CurrentDomain = _cdmClient().ReadDomainByName(domainName);
            }

            if (CurrentDomain == null || CurrentDomain.IsLdapActive)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Newfoundland and Labrador can always change the DIS password; other provinces need both
        /// the user and the system to be online.
        /// </summary>
        private bool CanExecuteDisChangePassword()
        {
            return Province == EnumCanadaProvince.NewfoundlandAndLabrador ||
                (!ViewModelFactory.ApplicationContext.DisUserWorkingOffline && !SystemDisOffline);
        }

        private bool CanExecuteDisLogoutLogin()
        {
            return !SystemDisOffline;
        }

        /// <summary>
        /// Stops the patient file search before opening the DIS password change.
        /// </summary>
        private void ExecuteDisChangePassword()
        {
            WorkflowClientController.StartSearchPatientFile(false);
            WorkflowClientController.ChangeUserPassword();
        }

        private void ExecuteDisUserPreference()
        {
            WorkflowClientController.ShowUserPreferences();
        }

        /// <summary>
        /// Only the Quebec DIS has these search views; for other provinces both search commands do
        /// nothing.
        /// </summary>
        private void LoadSearchHealthProfessionnalWindow()
        {
            if (IsDisQuebec)
            {
                var parameterList = new ViewParameterCollection();
                parameterList.Add(typeof(DisSearchMatchHealthProfessionalParameterDataContract).Name, new DisSearchMatchHealthProfessionalParameterDataContract());
                var viewParameterCollection = parameterList;

                ViewportManager.RequestNavigate(ViewportViews.DisSearchMatchHealthProfessionalView, viewParameterCollection);
            }
        }

        private void LoadSearchLocationWindow()
        {
            if (IsDisQuebec)
            {
                ViewportManager.RequestNavigate(ViewportViews.DisSearchMatchLocationView);
            }
        }

        private void ExecuteDisLogoutLogin()
        {
            ExecuteDisLogoutLogin(false);
        }
        /// <summary>
        /// logOutApplication is true when called from Logout: it skips stopping the patient search
        /// and never prompts for a DIS login. From the menu (false), an online session is
        /// disconnected; in Newfoundland and Labrador this also marks the user not logged and
        /// working offline, which flips EHROnline to false and the header to login.
        /// </summary>
        private void ExecuteDisLogoutLogin(bool logOutApplication)
        {
            if (!logOutApplication)
            {
                WorkflowClientController.StartSearchPatientFile(false);
            }

            // On application logout in Newfoundland and Labrador the stored DIS credential is
            // dropped so the next user starts without it.
            if (logOutApplication && IsDisNewfoundlandAndLabrador)
            {
                ViewModelFactory.ApplicationContext.ActiveDisCredential = null;
            }

            if (EHROnline)
            {
                WorkflowClientController.UserDisconnect(false);
                if (IsDisNewfoundlandAndLabrador)
                {
                    ViewModelFactory.ApplicationContext.DisUserLogged = false;
                    ViewModelFactory.ApplicationContext.DisUserWorkingOffline = true;
                }

                RaisePropertyChanged(() => DisLogoutLoginHeader);
                RaisePropertyChanged(() => EHROnline);
            }
            else
            {
                // From the menu while offline, the system offline flag is re-read, the user's
                // offline flag cleared, and the login is shown at the offline or online stage to
                // match the system state.
                if (!logOutApplication)
                {
                    SystemDisOffline = CheckDisWorkingOffline();
                    ViewModelFactory.ApplicationContext.DisUserWorkingOffline = false;
                    ShowDisLogin(SystemDisOffline ? DisAuthenticationStage.DisWorkingOffline : DisAuthenticationStage.DisWorkingOnline);
                }
                RaisePropertyChanged(() => DisLogoutLoginHeader);
                RaisePropertyChanged(() => EHROnline);
            }
        }

        //SHARED OPERATIONS
        public void RefreshUserContext()
        {
            // Applies the configured culture right away, then lets the controller refresh the user
            // context with RefreshProperty and AfterRefresh as callbacks.
            AfterRefresh();
            _controller.RefreshUserContext(RefreshProperty, AfterRefresh);
        }

        /// <summary>
        /// A null context, as on logout, blanks the header texts; setting Province to None also
        /// refreshes the EHR display.
        /// </summary>
        private void OnUserContextChangedEvent(UserContextChangedEvent userContextChangedEvent)
        {
            if (userContextChangedEvent.UserContext == null)
            {
                UserContextInformation = string.Empty;
                NeedToSubscribeSMS = false;
                PharmacyInformation = string.Empty;
                ResponsiblePharmacist = string.Empty;
                Province = EnumCanadaProvince.None;
            }
            else
            {
                RefreshUserContext();
                // Clearing the previous statuses makes the following check notify every suspended
                // provider for the new user.
                lastProvidersStatusInformation = null;
                CheckProvidersStatus();
            }
        }

        /// <summary>
        /// Prompts for DIS authentication only for Quebec, with DIS enabled and a user holding a
        /// DSQ key; a successful login needs no action here and a cancel refreshes the EHR display.
        /// </summary>
        private void PromptDisShowAuthenticationView()
        {
            if (ViewModelFactory.ApplicationContext.ActiveProvince != EnumCanadaProvince.Quebec)
            {
                return;
            }
            if (!ViewModelFactory.ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.DisEnable))
            {
                return;
            }
            if (!ViewModelFactory.ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.UserHasADsqKey))
            {
                return;
            }

            var context = new DisCredentialContextDataContract
            {
                Stage = DisAuthenticationStage.Login,
                UserUid = ViewModelFactory.ApplicationContext.ActiveUser.UserUid
            };

            var disCredentialContext = new DisCredentialContextParamDataContract
            {
                DisCredentialContext = context
            };

            DisInteractionService.ShowAuthenticationView(disCredentialContext, disCredential => { }, () => CancelAuthenticationLogin(), false);
        }

        /// <summary>
        /// A new connection also prompts the Quebec DIS login; otherwise it runs the same checks as
        /// a login: health professional match, mobile phone reminder, user permission login and
        /// provider status.
        /// </summary>
        private void OnUserConnectedEvent(UserConnectedEvent obj)
        {
            PromptDisShowAuthenticationView();
            DisInteractionService.ShowDisMatchSearchHealthProfessionalView();
            ValidateShowMobilePhoneReminder();
            ValidateShowUserPermissionManagementLogin();
            CheckProvidersStatus();

        }

        private void OnUserLogin(UserLoginEvent e)
        {
            DisInteractionService.ShowDisMatchSearchHealthProfessionalView();
            ValidateShowMobilePhoneReminder();
            ValidateShowUserPermissionManagementLogin();
            CheckProvidersStatus();
            ChangePasswordCommand.RaiseCanExecuteChanged();
        }

        private void OnUserPreference(UserPreferenceDisEvent e)
        {
            DisUserPreferenceCommand.Execute();
        }

        /// <summary>
        /// After unlocking, possibly by another user, every role-dependent menu property and
        /// command is re-evaluated.
        /// </summary>
        private void OnApplicationUnlock(ApplicationUnlockEvent e)
        {
            // Raising property change for checking all of the access to those items
            RaisePropertyChanged(() => IsPrescriptionLogVisible); // Allow to raise access to pharmacist locked prescription
            RaisePropertyChanged(() => IsAccessToCompliancePackEditor);
            RaisePropertyChanged(() => IsAccessToCommunicationTemplateManager);
            RaisePropertyChanged(() => IsUserAccountsManagementRootMenuVisible);
            RaisePropertyChanged(() => IsAccessToUserAccountsManagement);
            RaisePropertyChanged(() => IsMultiOrganizationsConnectionOrDebugSession);
            RaisePropertyChanged(() => IsProductsItemVisible);
            LockCommand.RaiseCanExecuteChanged();
            ShowProviderStatusCommand.RaiseCanExecuteChanged();
            ChangePasswordCommand.RaiseCanExecuteChanged();
            CommunicationTemplateManagerCommand.RaiseCanExecuteChanged();

            // If the thread culture no longer matches the one captured for this session, the
            // session language is applied again and becomes the stored session culture.
            if (!string.IsNullOrEmpty(_sessionActiveCultureName) && _sessionActiveCultureName != Thread.CurrentThread.CurrentUICulture.Name)
            {
                UpdateLanguage(LanguageHelper.ConvertToSoftwareLanguage(Thread.CurrentThread.CurrentUICulture));
                _sessionActiveCultureName = Thread.CurrentThread.CurrentUICulture.Name;
            }

            PromptDisShowAuthenticationView();
        }

        /// <summary>
        /// Returns true when any of the thread UI culture, thread culture, the context's active
        /// culture name or the localization engine's culture differs from the configured one.
        /// </summary>
        private bool IsCultureInfoChanged(CultureInfo configurationCultureInfo)
        {
            return !Thread.CurrentThread.CurrentUICulture.Equals(configurationCultureInfo) ||
                   !Thread.CurrentThread.CurrentCulture.Equals(configurationCultureInfo) ||
                   ViewModelFactory.ApplicationContext.ActiveCultureName != configurationCultureInfo.Name ||
                   !LocalizeDictionary.Instance.Culture.Equals(configurationCultureInfo);
        }

        /// <summary>
        /// Runs on the UI thread. A null configured culture changes nothing, and a culture already
        /// in effect everywhere returns early. Otherwise clones are applied to the thread and the
        /// localization engine, the Telerik localization manager is replaced with this shell's
        /// resources, the embedded browser culture is set, and LanguageChangedEvent is published.
        /// </summary>
        private void AfterRefresh()
        {
            Dispatcher.RunInUiThread(() =>
            {
                var cultureInfo = ViewModelFactory.ApplicationContext.GetConfiguration<CultureInfo>(ConfigurationProperty.Culture);
                if (cultureInfo != null)
                {
                    // Convert it to make sure [en-CA] is converted to [en-US] and [fr-CA] is converted to [fr-CA]
                    cultureInfo = LanguageHelper.ConvertToCultureInfo(cultureInfo.Name);

                    if (!IsCultureInfoChanged(cultureInfo))
                    {
                        return;
                    }

                    // A failed cast leaves the thread cultures unchanged, but the Telerik default
                    // culture and browser culture are still assigned from this null clone.
                    var culture = cultureInfo.Clone() as CultureInfo;
                    if (culture != null)
                    {
                        Thread.CurrentThread.CurrentUICulture = culture;
                        Thread.CurrentThread.CurrentCulture = culture;
                        UpdateActiveCultureName();
                    }

                    LocalizeDictionary.Instance.Culture = cultureInfo.Clone() as CultureInfo;
                    Telerik.Windows.Controls.LocalizationManager.Manager = new Telerik.Windows.Controls.LocalizationManager { ResourceManager = Pharmacy.Presentation.Shell.Resources.Telerik.ResourceManager };
                    Telerik.Windows.Controls.LocalizationManager.DefaultCulture = culture;
                    Pharmacy.Presentation.Common.EoWebBrowserExtension.SetCulture(culture);

                    RaisePropertyChangedLanguages();
                    EventManager.Publish(new LanguageChangedEvent { CultureInfo = culture });
                }
            }, DispatcherPriority.Normal);
        }

        /// <summary>
        /// Re-reads SMS state, the deletion confirmation setting, and the header texts from the
        /// current context; UpdateLanguage also calls it so the resource-based pharmacist title
        /// follows the new language.
        /// </summary>
        public void RefreshProperty()
        {
            UpdateSMSConfig();

            ConfirmationButton.ShowConfirmationOnDefaultDeletion = ViewModelFactory.ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.ConfirmationOnDefaultDeletion);
            UserContextInformation = ViewModelFactory.UserContextManager.Current.FullName;
            PharmacyInformation = ViewModelFactory.ApplicationContext.GetConfiguration<string>(ConfigurationProperty.PharmacyName);
            Province = ViewModelFactory.ApplicationContext.GetConfiguration<EnumCanadaProvince>(ConfigurationProperty.Province);
            // The responsible name comes from the context's responsible pharmacist, preferring the
            // linked health professional's full name over the user's full name; without a
            // responsible pharmacist it falls back to the user context's responsible user name.
            var responsibleHealthProfessionalName = ViewModelFactory.ApplicationContext.PharmacystResponsible != null ?
                                                    (ViewModelFactory.ApplicationContext.PharmacystResponsible.HealthProfessional != null ?
                                                    ViewModelFactory.ApplicationContext.PharmacystResponsible.HealthProfessional.FullName() :
                                                    ViewModelFactory.ApplicationContext.PharmacystResponsible.UserFullName) :
                                                    ViewModelFactory.UserContextManager.Current.ResponsibleUserFullName;
            ResponsiblePharmacist = String.Format("{0} {1}", ShellViewModelResources.ResponsiblePharmacistTitle, responsibleHealthProfessionalName);

            RaisePropertyChanged(() => LockToolTip);
            RaisePropertyChanged(() => IsResponsiblePharmacistVisible);
            RaisePropertyChanged(() => IsPharmacyInformationVisible);
            RaisePropertyChanged(() => IsMultiOrganizationsConnectionOrDebugSession);
        }

        /// <summary>
        /// The default view is the patient search; a null event is ignored.
        /// </summary>
        private void InstantiateDefaultViewEventRaised(InstantiateDefaultViewEvent instantiateDefaultViewEvent)
        {
            if (instantiateDefaultViewEvent == null)
            {
                return;
            }

            // Invoke the search patient
            EventManager.Publish(new SearchPatientEvent());
        }

        #region Set application language
        public bool IsFrenchSelected
        {
            get
            {
                return IsCurrentLanguage(SoftwareLanguage.French);
            }
            set
            {
                // Radio button bindings also set the unselected button to false; only the true
                // assignment switches language.
                if (!value) // Radio button "Uncheked" state
                {
                    return;
                }
                SetFrenchLanguage();
                RaisePropertyChangedLanguages();
            }
        }


        /// <summary>
        /// Mirrors the DisSystemOffline configuration as last read by CheckDisWorkingOffline; the
        /// EHR getters and DIS command checks read this copy.
        /// </summary>
        private bool SystemDisOffline { get; set; }

        public bool IsEnglishSelected
        {
            get
            {
                return IsCurrentLanguage(SoftwareLanguage.English);
            }
            set
            {
                if (!value) // Radio button "Uncheked" state
                {
                    return;
                }
                SetEnglishLanguage();
                RaisePropertyChangedLanguages();
            }
        }

        private void RaisePropertyChangedLanguages()
        {
            UpdateActiveCultureName();

            RaisePropertyChanged(() => IsFrenchSelected);
            RaisePropertyChanged(() => IsEnglishSelected);
        }

        public DelegateCommand SetEnglishLanguageCommand { get; private set; }

        private void SetEnglishLanguage()
        {
            UpdateLanguage(SoftwareLanguage.English);
        }

        /// <summary>
        /// Disabled when English is already the UI language, so the command enables only for a real
        /// switch.
        /// </summary>
        private static bool CanSetEnglishLanguage()
        {
            return !IsCurrentLanguage(SoftwareLanguage.English);
        }

        public DelegateCommand SetFrenchLanguageCommand { get; private set; }

        private void SetFrenchLanguage()
        {
            UpdateLanguage(SoftwareLanguage.French);
        }

        private static bool CanSetFrenchLanguage()
        {
            return !IsCurrentLanguage(SoftwareLanguage.French);
        }

        /// <summary>
        /// Compares through LanguageHelper, so any culture it maps to the same software language
        /// counts as current.
        /// </summary>
        private static bool IsCurrentLanguage(SoftwareLanguage language)
        {
            return LanguageHelper.ConvertToSoftwareLanguage(Thread.CurrentThread.CurrentUICulture) == language;
        }

        /// <summary>
        /// Captures the old language before switching, so both commands can be re-evaluated: going
        /// from French to English enables the French command and disables the English one.
        /// </summary>
        private void UpdateLanguage(SoftwareLanguage language)
        {
            var oldLanguage = LanguageHelper.ConvertToSoftwareLanguage(Thread.CurrentThread.CurrentUICulture);

            UpdateResourceCulture(language);
            UpdateLanguageCommand(oldLanguage);
            UpdateLanguageCommand(language);

            RefreshProperty();
        }

        /// <summary>
        /// Languages other than English and French throw NotImplementedException, which would stop
        /// UpdateLanguage before RefreshProperty.
        /// </summary>
        private void UpdateLanguageCommand(SoftwareLanguage language)
        {
            switch (language)
            {
                case SoftwareLanguage.English:
                    SetEnglishLanguageCommand.RaiseCanExecuteChanged();
                    break;
                case SoftwareLanguage.French:
                    SetFrenchLanguageCommand.RaiseCanExecuteChanged();
                    break;
                default:
                    throw new NotImplementedException(String.Format("The {0} language command is not implemented", language));
            }
        }

        /// <summary>
        /// Besides the current thread, sets the default culture for threads created later, the
        /// localization engine, the active culture name and the Telerik culture, then publishes
        /// LanguageChangedEvent.
        /// </summary>
        private void UpdateResourceCulture(SoftwareLanguage language)
        {
            var cultureInfo = LanguageHelper.ConvertToCultureInfo(language);
            Thread.CurrentThread.CurrentUICulture = cultureInfo;
            Thread.CurrentThread.CurrentCulture = cultureInfo;
            CultureInfo.DefaultThreadCurrentCulture = cultureInfo;
            CultureInfo.DefaultThreadCurrentUICulture = cultureInfo;
            LocalizeDictionary.Instance.Culture = cultureInfo;
            UpdateActiveCultureName();

            Telerik.Windows.Controls.LocalizationManager.DefaultCulture = cultureInfo;
            if(Telerik.Windows.Controls.LocalizationManager.Manager != null)
                Telerik.Windows.Controls.LocalizationManager.Manager.Culture = cultureInfo;
            EventManager.Publish(new LanguageChangedEvent { CultureInfo = cultureInfo });
        }

        /// <summary>
        /// The context always gets the current UI culture name, while the session name is recorded
        /// only once, when it is still empty.
        /// </summary>
        private void UpdateActiveCultureName()
        {
            ViewModelFactory.ApplicationContext.ActiveCultureName = Thread.CurrentThread.CurrentUICulture.Name;
            if (string.IsNullOrEmpty(_sessionActiveCultureName))
            {
                _sessionActiveCultureName = Thread.CurrentThread.CurrentUICulture.Name;
            }
        }
        #endregion

        /// <summary>
        /// Stops the patient file search, re-reads the offline flag and refreshes the EHR display;
        /// only for Quebec is the authentication view then shown, and both its login and cancel
        /// callbacks refresh the display again.
        /// </summary>
        private void ShowDisLogin(DisAuthenticationStage stage)
        {
            WorkflowClientController.StartSearchPatientFile(false);
            SystemDisOffline = CheckDisWorkingOffline();

            var context = new DisCredentialContextDataContract
            {
                Stage = stage,
                UserUid = ViewModelFactory.ApplicationContext.ActiveUser.UserUid,
                DisResponse = null
            };

            RefreshEHRSession();
            if (Province == EnumCanadaProvince.Quebec)
            {
                var disCredentialContext = new DisCredentialContextParamDataContract
                {
                    DisCredentialContext = context
                };

                WorkflowClientController.ShowAuthenticationView(disCredentialContext, AuthenticationLogin, CancelAuthenticationLogin, true);
            }
        }

        private void AuthenticationLogin()
        {
            RefreshEHRSession();
        }

        private void CancelAuthenticationLogin()
        {
            RefreshEHRSession();
        }

        /// <summary>
        /// Reads the configuration on each call; callers store the result in SystemDisOffline.
        /// </summary>
        protected bool CheckDisWorkingOffline()
        {
            return ViewModelFactory.ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.DisSystemOffline);
        }

        public bool ShellSmartPopupVisible
        {
            get
            {
                return _shellSmartPopupVisible;
            }
            set
            {
                _shellSmartPopupVisible = value;
                RaisePropertyChanged(() => ShellSmartPopupVisible);
            }
        }

        public bool IsRequestAACPriceModalVisible
        {
            get
            {
                return _isRequestAACPriceModalVisible;
            }
            set
            {
                _isRequestAACPriceModalVisible = value;
                RaisePropertyChanged(() => IsRequestAACPriceModalVisible);
            }
        }

        /// <summary>
        /// The save and cancel subscriptions are attached just before the lazy value is first
        /// created, so they are made once for the single modal instance.
        /// </summary>
        public IPrescriptionPRAModalViewModel PrescriptionPraModalViewModel
        {
            get
            {
                if (!_detailProductPrescriptionPraModalViewModelLazy.IsValueCreated)
                {
                    Subscribe<PrescriptionPRAModalViewModelEvent.SaveEvent>(_detailProductPrescriptionPraModalViewModelLazy.Value, DetailProductSavePra);
                    Subscribe<PrescriptionPRAModalViewModelEvent.CancelEvent>(_detailProductPrescriptionPraModalViewModelLazy.Value, DetailProductCancelPra);
                }

                return _detailProductPrescriptionPraModalViewModelLazy.Value;
            }
        }

        /// <summary>
        /// Ignores events without a pack. Product details are copied into the modal, with an empty
        /// supplier when the pack has none, and the pack is read so the callback can fill its
        /// formats and show the modal.
        /// </summary>
        private void OnShowAACPrice(ShowRequestAACPriceEvent e)
        {
            if (e != null && e.ProductPack != null && PrescriptionPraModalViewModel != null)
            {
                PrescriptionPraModalViewModel.CreatePRAValue = null;
                PrescriptionPraModalViewModel.ProductPackUniqueId = e.ProductPack.PackUniqueId;
                PrescriptionPraModalViewModel.ProductName = e.ProductPack.Name;
                PrescriptionPraModalViewModel.ProductIdentifier = e.ProductPack.ProductIdentifier;
                PrescriptionPraModalViewModel.MedicationPackSize = e.ProductPack.PackFullDescription;
                PrescriptionPraModalViewModel.MedicationForm = e.ProductPack.Form;
                PrescriptionPraModalViewModel.MedicationStrength = e.ProductPack.Strength;
                PrescriptionPraModalViewModel.MedicationSupplier = e.ProductPack.SupplierName == null ? string.Empty : e.ProductPack.SupplierName.Current;

                _controller.ReadPack(e.ProductPack.PackUniqueId, ReadPackCallBack);
            }
        }

        /// <summary>
        /// A null pack leaves the modal hidden.
        /// </summary>
        private void ReadPackCallBack(PackDataContract packData)
        {
            if (packData == null)
            {
                return;
            }

            var rxPackSizeLevel = packData.PrescriptionUnitLevel;
            // Without a prescription unit level, a pack with exactly two sizes, one at
            // Prescription level and one at Commercialisation level, uses Prescription; any other
            // shape leaves the level unset and the modal is not shown.
            if (!rxPackSizeLevel.HasValue && packData.PackSizes != null && packData.PackSizes.Count() == 2)
            {
                var packRx = packData.PackSizes.FirstOrDefault(i => i.Level == PackSizeLevel.Prescription);
                var packPublic = packData.PackSizes.FirstOrDefault(i => i.Level == PackSizeLevel.Commercialisation);
                if (packRx != null && packPublic != null)
                {
                    rxPackSizeLevel = PackSizeLevel.Prescription;
                }
            }

            if (!rxPackSizeLevel.HasValue)
            {
                return;
            }

            var packSize = packData.PackSizes;

            // Formats are rebuilt on each call, so formats from a previously shown pack do not
            // remain.
            PrescriptionPraModalViewModel.Formats = new ObservableCollection<EnumViewModel<PackSizeDataContract>>();
            if (packSize != null)
            {
                PrescriptionPraModalViewModel.Formats.AddRange(packSize.Select(p => new EnumViewModel<PackSizeDataContract>
                {
                    Text = p.PackUnit.Name.Current,
                    Value = p
                }));
            }
            // Default selection falls back in order: the size at the prescription level, then the
            // Commercialisation size, then the first format. With sizes at Prescription and
            // Commercialisation and no stored level, the Prescription size is selected.
            var defaultPackSize = PrescriptionPraModalViewModel.Formats.FirstOrDefault(p => p.Value.Level == rxPackSizeLevel) ?? PrescriptionPraModalViewModel.Formats.FirstOrDefault(p => p.Value.Level == PackSizeLevel.Commercialisation) ?? PrescriptionPraModalViewModel.Formats.FirstOrDefault();
            PrescriptionPraModalViewModel.SelectedPackSize = defaultPackSize != null ? defaultPackSize.Value : null;
            // The biggest size is the format whose Level sorts last in the enum order; its unit
            // name becomes the packaging format text, or empty when there are no formats.
            var lastFormat = PrescriptionPraModalViewModel.Formats.OrderBy(f => f.Value.Level).LastOrDefault();
            var lastPackSizeLevel = lastFormat != null ? lastFormat.Value : null;
            PrescriptionPraModalViewModel.BiggestPackSizeLevel = lastPackSizeLevel;
            PrescriptionPraModalViewModel.MedicationPackagingFormat = lastPackSizeLevel != null ? lastPackSizeLevel.PackUnit.Name.Current : string.Empty;

            IsRequestAACPriceModalVisible = true;
        }

        /// <summary>
        /// Hides the modal and reports the request as not accepted; the save handler reports it as
        /// accepted.
        /// </summary>
        private void DetailProductCancelPra(PrescriptionPRAModalViewModelEvent.CancelEvent obj)
        {
            IsRequestAACPriceModalVisible = false;
            EventManager.Publish(new CloseRequestAACPriceEvent() { Accepted = false });
        }

        private void DetailProductSavePra(PrescriptionPRAModalViewModelEvent.SaveEvent obj)
        {
            IsRequestAACPriceModalVisible = false;
            EventManager.Publish(new CloseRequestAACPriceEvent() { Accepted = true });
        }
        public IContainerViewModel ShellSmartPopupDataContext
        {
            get
            {
                return _shellSmartPopupDataContext;
            }
            set
            {
                _shellSmartPopupDataContext = value;
                RaisePropertyChanged(() => ShellSmartPopupDataContext);
            }
        }

        /// <summary>
        /// The data context is replaced only when showing; hiding keeps the previous context while
        /// the popup is not visible.
        /// </summary>
        private void OnShowShellSmartPopupEvent(ShowShellSmartPopupEvent showShellSmartPopupEvent)
        {
            if (showShellSmartPopupEvent.Visible)
            {
                ShellSmartPopupDataContext = showShellSmartPopupEvent.DataContext;
            }

            ShellSmartPopupVisible = showShellSmartPopupEvent.Visible;
        }

        /// <summary>
        /// A notification's cancel reason is asked in the shell popup, for the reason type of its workflow; the answer
        /// goes back as CloseCancelReasonEvent (Cancel when the user cancels).
        /// </summary>
        private void OnShowCancelReasonEvent(ShowCancelReasonEvent e)
        {
            // Subscribes to the close event only before the view model is first created, so
            // repeated requests do not add handlers.
            if (!_cancelReasonViewModelLazy.IsValueCreated)
            {
                Subscribe<CancelReasonViewModelEvent.CloseCancelReasonEvent>(_cancelReasonViewModelLazy.Value, OnCloseCancelReason);
            }

            RequestNavigate(_cancelReasonViewModelLazy.Value, NavigationRequestType.Navigate, new ViewParameterCollection { { typeof(CancelReasonType).Name, e.CancelReasonType } });
            EventManager.Publish(new ShowShellSmartPopupEvent { Visible = true, DataContext = _cancelReasonViewModelLazy.Value });
        }

        /// <summary>
        /// The popup is hidden before the answer is published. A reason that was not saved produces
        /// Cancel true with a null reason; a saved one carries the reason, note, date and user.
        /// </summary>
        private void OnCloseCancelReason(CancelReasonViewModelEvent.CloseCancelReasonEvent e)
        {
            var argument = e.Argument;
            EventManager.Publish(new ShowShellSmartPopupEvent { Visible = false });
            EventManager.Publish(new CloseCancelReasonEvent
            {
                CancelReasonResponse = new CancelReasonResponseDataContract
                {
                    Cancel = !argument.SaveReason,
                    CancelReason = argument.SaveReason ? new CancelReasonDataContract(argument.CancelReason, argument.Note, argument.CancelDate, argument.UserUniqueId, argument.UserName) : null
                }
            });
        }

        /// <summary>
        /// Starts patient file creation with a null parameter; Ctrl+H and the ribbon create-patient
        /// button both come here.
        /// </summary>
        private void DoCreate()
        {
            WorkflowClientController.StartCreationPatientFile(new CreationPatientFileParameter(null));
        }

        #region Sr Fax Online fax service

        public DelegateCommand LaunchSrFaxOnlineFaxServiceCommand { get; set; }

        private void LaunchSrFaxOnlineFaxServiceCommandExecute()
        {
            Process.Start("https://cyvivex.srfax.com");
        }

        /// <summary>
        /// True only when the fax on-demand service is active and the configured fax type is SrFax.
        /// </summary>
        public bool IsSrFaxConfigured
        {
            get
            {
                return ViewModelFactory.ApplicationContext.IsOnDemandServiceActive(OnDemandService.Fax) && ViewModelFactory.ApplicationContext.GetConfiguration<FaxType>(ConfigurationProperty.FaxType) == FaxType.SrFax;
            }
        }

        #endregion

        public bool IsAccessToCompliancePackEditor
        {
            get
            {
                return ViewModelFactory.UserContextManager.HasCurrentUserRoleAccess(RoleAccessCyvivex.CompliancePackEditor);
            }
        }

        /// <summary>
        /// Needs the communication template service, the patient network configuration and the
        /// role, while IsCommunicationTemplateManagerVisible omits the role, so the entry can show
        /// disabled.
        /// </summary>
        public bool IsAccessToCommunicationTemplateManager
        {
            get
            {
                return ViewModelFactory.ApplicationContext.IsOnDemandServiceActive(OnDemandService.CommunicationTemplate)
                    && HasPharmacyLinkPatientNetworkConfigured
                    && ViewModelFactory.UserContextManager.HasCurrentUserRoleAccess(RoleAccessCyvivex.AccessToCommunicationTemplateManager);
            }
        }

        public bool IsCommunicationTemplateManagerVisible
        {
            get { return ViewModelFactory.ApplicationContext.IsOnDemandServiceActive(OnDemandService.CommunicationTemplate) && HasPharmacyLinkPatientNetworkConfigured; }
        }

        /// <summary>
        /// The root menu shows for any of three roles, while the user accounts entry itself needs
        /// ManageUsers.
        /// </summary>
        public bool IsUserAccountsManagementRootMenuVisible
        {
            get
            {
                return ViewModelFactory.UserContextManager.HasCurrentUserRoleAccess(RoleAccessAdminTools.ManageUsers) ||
                    ViewModelFactory.UserContextManager.HasCurrentUserRoleAccess(RoleAccessCyvivex.ManageUsersPage) ||
                    ViewModelFactory.UserContextManager.HasCurrentUserRoleAccess(RoleAccessCyvivex.AccessToUserRolesView);
            }
        }

        public bool IsAccessToUserAccountsManagement
        {
            get
            {
                return ViewModelFactory.UserContextManager.HasCurrentUserRoleAccess(RoleAccessAdminTools.ManageUsers);
            }
        }

        public bool IsMultiOrganizationsConnectionOrDebugSession
        {
            get
            {
                return ViewModelFactory.UserContextManager.HasCurrentUserRoleAccess(RoleAccessAdminTools.MultiOrganizationsConnection);
            }
        }

        public bool IsPrescriptionLogVisible
        {
            get { return ViewModelFactory.UserContextManager.HasCurrentUserRoleAccess(RoleAccessCyvivex.PrescriptionLog); }
        }

        public bool IsOrderingVisible
        {
            get
            {
                return ViewModelFactory.ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.OrderingActive);
            }
        }

        public DelegateCommand ShowAccessKeysListCommand { get; private set; }

        public void ShowAccessKeysListCommandExecute()
        {
            EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent { Show = true, SmartPopupType = ShellRibbonMenuSmartPopupType.AccessKeysList });
        }

        public DelegateCommand ShowAboutCommand { get; private set; }

        public void ShowAboutCommandExecute()
        {
            EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent { Show = true, SmartPopupType = ShellRibbonMenuSmartPopupType.About });
        }

        public DelegateCommand SearchReceiptCommand { get; private set; }

        private void SearchReceiptCommandExecute()
        {
            EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent { Show = true, SmartPopupType = ShellRibbonMenuSmartPopupType.SearchReceipt });
        }

        public DelegateCommand ServicesStatusCommand { get; private set; }

        private void ServicesStatusCommandExecute()
        {
            var view = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<ServicesStatusView>();
            var viewModal = (ServicesStatusViewModel)view.DataContext;
            viewModal.LoadServicesStatusInformation();
            view.ShowDialog();
        }

        public DelegateCommand ClientPerformanceCommand { get; private set; }

        private void ClientPerformanceCommandExecute()
        {
            var view = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<ClientPerformanceView>();
            var viewModal = (ClientPerformanceViewModel)view.DataContext;
            viewModal.LoadClientPerformanceInformation();
            view.ShowDialog();
        }

        // Temporarily used to dispatch to new view
        public DelegateCommand ManagementOpeningHoursCommand { get; private set; }

        private void ManagementOpeningHoursCommandExecute()
        {
            PresentationModule.CreateCentralDataManagerView(ViewModelFactory.ViewModelContainer.Resolve<IViewFactory>());
            var viewportManager = ServiceLocator.Current.GetInstance<IViewportManager>();
            ViewportViews webBrowserView = ViewportViews.CentralDataManagerView;
            var viewParameterCollection = new ViewParameterCollection
                {
                    {  "ParameterShowCentralDataManager",
                       new WebAddress
                       {
                          Address = string.Format("{0}/Configurations/ManagementOpeningHours?calledByCyvivex=true", ViewModelFactory.ApplicationContext.GetConfiguration<string>(ConfigurationProperty.CdmUrl)),
                          AuthorizationHeader = ViewModelFactory.ApplicationContext.GetAuthorizationHeader(BrowserTypeLink.CentralDataManager),
                          TypeLink = BrowserTypeLink.CentralDataManager
                       }
                   }
             };
            viewportManager.RequestNavigate(webBrowserView, viewParameterCollection);
        }

        public DelegateCommand UserPermissionManagementLoginCommand { get; private set; }

        /// <summary>
        /// Opened from the menu with ShowUserPermissionManagementLogin false; the login-time check
        /// opens the same view with it true.
        /// </summary>
        private void UserPermissionManagementLoginCommandExecute()
        {
            if (IsAccessToUserAccountsManagement)
            {
                var parameterList = new ViewParameterCollection();
                parameterList.Add(typeof(ManageUsersOverrideAccessParameter).Name, new ManageUsersOverrideAccessParameter { ShowUserPermissionManagementLogin = false });
                var viewParameterCollection = parameterList;

                ViewportManager.RequestNavigate(ViewportViews.ManageUsersOverrideAccessView, viewParameterCollection);
            }
        }


        public DelegateCommand CreateUserCommand { get; private set; }
        /// <summary>
        /// The shared create-user view is marked as opened from the shell and cleared before
        /// showing, so data from an earlier use does not remain; ResetPasswordCommandExecute does
        /// the same for its view.
        /// </summary>
        private void CreateUserCommandExecute()
        {
            var view = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<CreateUserView>();
            var viewModal = (CreateUserViewModel)view.DataContext;
            viewModal.IsFromShell = true;
            viewModal.IsOpen = true;
            viewModal.Clear();
            view.ShowDialog();
        }

        public DelegateCommand ResetPasswordCommand { get; private set; }
        private void ResetPasswordCommandExecute()
        {
            var view = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<ResetPasswordView>();
            var viewModal = (ResetPasswordViewModel)view.DataContext;
            viewModal.IsFromShell = true;
            viewModal.IsOpen = true;
            viewModal.Clear();
            view.ShowDialog();
        }


        /// <summary>
        /// Shown after login or connection only for users who can manage accounts and when the
        /// permission management login is enabled in configuration.
        /// </summary>
        private void ValidateShowUserPermissionManagementLogin()
        {
            if (IsAccessToUserAccountsManagement && ViewModelFactory.ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.EnableUserPermissionManagementLogin))
            {
                var parameterList = new ViewParameterCollection();
                parameterList.Add(typeof(ManageUsersOverrideAccessParameter).Name, new ManageUsersOverrideAccessParameter { ShowUserPermissionManagementLogin = true });
                var viewParameterCollection = parameterList;

                ViewportManager.RequestNavigate(ViewportViews.ManageUsersOverrideAccessView, viewParameterCollection);
            }
        }


        /// <summary>
        /// NeedToSubscribeSMS is only set true while _applicationUser is non-null. The reminder
        /// shows at most once a day: when no reminder was recorded or the last one was on an
        /// earlier date.
        /// </summary>
        private void ValidateShowMobilePhoneReminder()
        {
            if (HasPharmacyLinkB2BNetworkConfigured && NeedToSubscribeSMS)
            {
                if (_applicationUser.LastMobilePhoneReminder == null || _applicationUser.LastMobilePhoneReminder.Value.Date < DateTime.Today)
                {
                    var view = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<MobilePhoneReminderView>();
                    var viewModel = (MobilePhoneReminderViewModel)view.DataContext;
                    viewModel.ApplicationUser = _applicationUser;
                    view.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Resolves a provider status controller each time and passes the callback that updates the
        /// status lights and notifications.
        /// </summary>
        private void CheckProvidersStatus()
        {
            var providerStatusController = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<IProviderStatusController>();
            providerStatusController.GetProvidersStatusInformation(CheckProvidersStatusInformationCallback);
        }

        /// <summary>
        /// Also receives data pushed by ProviderStatusRefreshEvent. A null list sets the lights to
        /// green, skips notifications and clears the previous statuses.
        /// </summary>
        private void CheckProvidersStatusInformationCallback(IEnumerable<ExternalProviderStatusDataContract> providersStatusInformation)
        {

            // Without the patient portal on-demand flag, the PharmacyLink provider is removed so
            // its status affects neither the lights nor the notifications.
            if (providersStatusInformation != null && !ViewModelFactory.ApplicationContext.GetConfiguration<OnDemandService>(ConfigurationProperty.OnDemandFunctionsActivation).HasFlag(OnDemandService.PatientPortalPharmacyLink))
            {
                providersStatusInformation = providersStatusInformation.Where(psi => psi.ExternalProviderUniqueId != ConstantUniqueIds.PharmacyLinkExternalProviderUniqueId);
            }

            // Red when any provider is suspended, green otherwise; the two flags always end up
            // opposite.
            IsProviderStatusRed = providersStatusInformation != null && providersStatusInformation.Any(ps => ps.Status == ServerStatus.Suspended);
            IsProviderStatusGreen = !IsProviderStatusRed;

            RaisePropertyChanged(() => IsDisSystemOnline);

            if (providersStatusInformation != null)
            {
                var pharmacyLinkStatus = providersStatusInformation.FirstOrDefault(psi => psi.ExternalProviderUniqueId == ConstantUniqueIds.PharmacyLinkExternalProviderUniqueId);
                // The patient portal is marked offline only when the PharmacyLink provider is
                // present and suspended.
                ViewModelFactory.ApplicationContext.IsPatientPortalOffline = pharmacyLinkStatus != null && pharmacyLinkStatus.Status == ServerStatus.Suspended;

                List<ExternalProviderStatusDataContract> providerStatusNotified = null;
                // The first check notifies every suspended provider. Later checks notify providers
                // that are new, whose status changed, or that are still suspended; with previous
                // {A online, B suspended} and current {A suspended, B suspended, C online}, all
                // three are notified, while an unchanged online A is not.
                if (lastProvidersStatusInformation == null)
                {
                    providerStatusNotified = providersStatusInformation.Where(ps => ps.Status == ServerStatus.Suspended).ToList();
                }
                else
                {
                    providerStatusNotified = providersStatusInformation.Where(ps =>
                    {
                        var lastProviderStatus = lastProvidersStatusInformation.FirstOrDefault(j => j.ExternalProviderUniqueId == ps.ExternalProviderUniqueId);
                        return lastProviderStatus == null || lastProviderStatus.Status != ps.Status || ps.Status == ServerStatus.Suspended;

                    }).ToList();
                }

                if (providerStatusNotified != null && providerStatusNotified.Any())
                {
                    ShowProviderStatusNotification(providerStatusNotified);
                }
            }

            // Stored after the comparison so the next call compares against this result.
            lastProvidersStatusInformation = providersStatusInformation;
        }

        private void OnSMSConfigChangedEvent(SMSConfigChangedEvent obj)
        {
            UpdateSMSConfig();
        }

        /// <summary>
        /// Reads the active user from the CDM service; a missing record clears the SMS reminder
        /// flag.
        /// </summary>
        private void UpdateSMSConfig()
        {
            _applicationUser = _cdmClient().ReadApplicationUserByUniqueId(ViewModelFactory.ApplicationContext.ActiveUser.UserUid);
            NeedToSubscribeSMS = _applicationUser != null && string.IsNullOrEmpty(_applicationUser.MobilePhoneNumber) && !_applicationUser.NeverSubscribeSMS;
        }

        public bool IsProductsItemVisible
        {
            get
            {
                return ViewModelFactory.UserContextManager.HasCurrentUserRoleAccess(RoleAccessAdminTools.Products);
            }
        }

        #region ManageProductsCommand
        public DelegateCommand ManageProductsCommand { get; private set; }

        private void ManageProductsCommandExecute()
        {
            PresentationModule.CreateCentralDataManagerView(ViewModelFactory.ViewModelContainer.Resolve<IViewFactory>());
            var viewportManager = ServiceLocator.Current.GetInstance<IViewportManager>();
            ViewportViews webBrowserView = ViewportViews.CentralDataManagerView;
            var viewParameterCollection = new ViewParameterCollection
                {
                    {  "ParameterShowCentralDataManager",
                       new WebAddress
                       {
                          Address = string.Format("{0}/Product", ViewModelFactory.ApplicationContext.GetConfiguration<string>(ConfigurationProperty.CdmUrl)),
                          AuthorizationHeader = ViewModelFactory.ApplicationContext.GetAuthorizationHeader(BrowserTypeLink.CentralDataManager),
                          TypeLink = BrowserTypeLink.CentralDataManager
                       }
                   }
             };
            viewportManager.RequestNavigate(webBrowserView, viewParameterCollection);
        }
        #endregion

        public DelegateCommand QuickProductCreationCommand { get; private set; }

        private void QuickProductCreationCommandExecute()
        {
            EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent { Show = true, SmartPopupType = ShellRibbonMenuSmartPopupType.QuickProductCreation });
        }

        public DelegateCommand AddPackCommand { get; private set; }

        private void AddPackCommandExecute()
        {
            EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent { Show = true, SmartPopupType = ShellRibbonMenuSmartPopupType.AddPack });
        }


        #region work date

        #region properties

        public bool IsWorkDateVisible
        {
            get
            {
                return ViewModelFactory.ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.ActivateWorkDateManagement);
            }
        }

        /// <summary>
        /// Today's date, used when the context has no work date and as the boundary for
        /// IsWorkDateInTheFuture.
        /// </summary>
        public DateTime DefaultWorkDate
        {
            get
            {
                return DateTime.Today;
            }
        }

        /// <summary>
        /// The setter writes to the application context and raises IsWorkDateInTheFuture, since
        /// that flag derives from this value.
        /// </summary>
        public DateTime WorkDate
        {
            get
            {
                return ViewModelFactory.ApplicationContext.WorkDate ?? DefaultWorkDate;
            }
            set
            {
                ViewModelFactory.ApplicationContext.WorkDate = value;
                RaisePropertyChanged(() => WorkDate);
                RaisePropertyChanged(() => IsWorkDateInTheFuture);
            }
        }

        public bool IsWorkDateInTheFuture
        {
            get
            {
                return WorkDate > DefaultWorkDate;
            }
        }

        #endregion
        #endregion

        /// <summary>
        /// Only acts with no modal open, the shortcut enabled in configuration, a prescription
        /// master workflow with at least one slave workflow, and an active workflow.
        /// </summary>
        private void SelectNextPatientWorkflow(bool reverse)
        {
            if (IsModalOverlayVisible)
            {
                return;
            }

            if (!ViewModelFactory.ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.ActivateSelectNextPatientWorkflowShortcut))
            {
                return;
            }

			IMasterWorkflowDataContext masterWorkflow = WorkflowClientController.CurrentMasterWorkflowDataContext;
            if (masterWorkflow == null ||
                masterWorkflow.WorkflowType != WorkflowType.Prescription)
            {
                return;
            }

            IEnumerable<IWorkflowDataContext> orderedSlaveWorkflows = WorkflowClientController.RetrieveAllSlaveWorkflows(masterWorkflow.InstanceId);
            if (orderedSlaveWorkflows == null ||
                !orderedSlaveWorkflows.Any())
            {
                return;
            }

            var currentActiveWorkflow = WorkflowClientController.ActiveWorkflow;
            if (currentActiveWorkflow == null)
            {
                return;
            }

            // The cycle order is the master followed by slaves by creation date, reversed for
            // Ctrl+Up. With master M and slaves S1 then S2, the order is [M, S1, S2]; an active S1
            // moves to S2.
            var orderedWorkflows = new List<IWorkflowDataContext> { masterWorkflow };
            orderedWorkflows.AddRange(orderedSlaveWorkflows.OrderBy(wf => wf.CreationDate));

            if (reverse)
            {
                orderedWorkflows.Reverse();
            }

			// A workflow matches only when both its instance id and its type equal the active one;
			// the entry after the match is taken, or null when the match is last or missing.
			var nextWorkflow = orderedWorkflows.SkipWhile(wf => wf.InstanceId != currentActiveWorkflow.InstanceId || wf.WorkflowType != currentActiveWorkflow.WorkflowType).Skip(1).FirstOrDefault();

			// A null next wraps to the first entry: an active S2 moves to M, and in reverse an
			// active M moves to S2.
			ViewModelFactory.ApplicationContext.SetActiveWorkflowContext(new ActiveWorkflowParameters(nextWorkflow ?? orderedWorkflows.First()));
		}

        /// <summary>
        /// The ribbon logout is user-initiated, unlike the inactivity logout.
        /// </summary>
        private void ExecuteLogout()
        {
            Logout(true);
        }
    }
}
