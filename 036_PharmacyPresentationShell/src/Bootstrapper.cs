/*
 * Starts the pharmacy shell through Prism's Unity bootstrapper, in the order that base.Run calls
 * the overrides: module catalog, container registrations, region adapters, shell creation with
 * user logon, shell initialization, then modules. A progress splash window is shown for the whole
 * run, and every phase writes a status text to the view model it shares with that window. Unity
 * registrations are made in code first, and then an optional Unity.config beside the executable
 * can replace them. If a logon fails critically, the shell starts a launcher executable and shuts
 * down. If shell creation or module loading throws, the splash dispatcher is stopped before the
 * exception is rethrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;
using System.Windows.Threading;
using Infrastructure.Client;
using Infrastructure.Client.Notification;
using Infrastructure.Client.Security;
using Infrastructure.Common;
using Infrastructure.Common.Configuration;
using Infrastructure.Common.Context;
using Infrastructure.Common.Helpers;
using Infrastructure.Common.Interfaces;
using Infrastructure.Common.Log;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Infrastructure.Image;
using Infrastructure.Interface;
using Infrastructure.Proxy;
using Infrastructure.Proxy.Logger;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.WPF;
using Infrastructure.WPF.PrismEvent;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.UnityExtensions;
using Unity;
using Unity.Lifetime;
using Microsoft.Practices.Unity.InterceptionExtension;
using Pharmacy.Common.Helper;
using Pharmacy.Common.Interface;
using Pharmacy.Presentation.Common;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Controller.Interfaces;
using Pharmacy.Presentation.HelpProvider;
using Pharmacy.Presentation.Log;
using Pharmacy.Presentation.TorsaTro.Notification;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.RegionAdapter;
using Pharmacy.Presentation.Services;
using Pharmacy.Presentation.Shell.Controllers;
using Pharmacy.Presentation.Shell.Controllers.Interfaces;
using Pharmacy.Presentation.Shell.CompositeViewModels;
using Pharmacy.Presentation.Shell.DevTools;
using Pharmacy.Presentation.Shell.DevTools.ViewModels;
using Pharmacy.Presentation.Shell.Properties;
using Pharmacy.Presentation.Shell.Restarter;
using Pharmacy.Presentation.Shell.Resources;
using Pharmacy.Presentation.Shell.Views;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModelService;
using Pharmacy.Presentation.ViewModelService.Event;
using Pharmacy.Presentation.Views;
using Pharmacy.Presentation.Workflow;
using Pharmacy.Presentation.Container.Interface.Prescription;
using Pharmacy.Presentation.Module.Prescription.ViewModels;
using Pharmacy.Presentation.Helpers;
using ConfigurationProperty = Infrastructure.DataContract.Enum.ConfigurationProperty;

namespace Pharmacy.Presentation.Shell {
    /// <summary>
    /// Each override sets _progressViewModel.Message before it runs, so the splash shows which
    /// phase is running or which one failed.
    /// </summary>
    internal class Bootstrapper : UnityBootstrapper {
        #region Constants

        /// <summary>
        /// Looked up in the application base directory; when that file is missing,
        /// CreateModuleCatalog falls back to the embedded copy at DefaultModuleCatalogUri.
        /// </summary>
        private const string DefaultModuleCatalogFileName = "ModuleCatalog.xaml";

        // NOTE: this is the naming format expected by Prism.
        private const string DefaultModuleCatalogUri = "/Pharmacy.Presentation.Shell;component/ModuleCatalog.xaml";

        /// <summary>
        /// The override file is read only when it exists; the section and container names must
        /// match the ones inside the file, or OverrideWithConfigFile is given names the file does
        /// not contain.
        /// </summary>
        private const string UnityOverrideFileName = "Unity.config";
        private const string UnityConfigSectionName = "JALSAVAN_IoC";
        private const string UnityContainerName = "JALSAVAN_PharmacyShell";
        /// <summary>
        /// Used twice when the restart path is built: once as the folder name and once as the
        /// middle part of the executable name.
        /// </summary>
        private const string Launcher = "Launcher";

        #endregion

        #region Fields

        /// <summary>
        /// Created with the bootstrapper so that Run can hand it to the splash before any phase
        /// starts; BootEventReceived also writes to it.
        /// </summary>
        private readonly ProgressViewModel _progressViewModel = new ProgressViewModel();
        /// <summary>
        /// Read only in CreateModuleCatalog, which decides whether the embedded catalog is first
        /// copied to disk.
        /// </summary>
        private readonly bool _writeDefaultModuleCatalog;
        private IShellConfigurationManager _configMgr;
        /// <summary>
        /// Null means the appSetting has not been read yet; IsPharmacyShellLogActive fills it once
        /// and returns the cached value after that.
        /// </summary>
        private bool? IsShellLogActive = null;
        /// <summary>
        /// Stays null unless CheckLogActivation found logging enabled, so MakeShellLog does nothing
        /// in that case.
        /// </summary>
        private GenericFileLogWriter _shellLogWriter;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// With the default of false, the catalog is never written to disk, and an on-disk catalog
        /// is used only if something else put it there.
        /// </summary>
        internal Bootstrapper(bool writeDefaultModuleCatalog=false) {
            // CDM servers often use self-signed certificates. The client has no way of influencing
            // the server certificate, so the check is disabled unless the appSetting
            // AcceptUntrustedServerCertificates is false; then only certificates the machine trusts pass.
            bool acceptUntrustedServerCertificates;
            if (!bool.TryParse(ConfigurationManager.AppSettings["AcceptUntrustedServerCertificates"], out acceptUntrustedServerCertificates))
                acceptUntrustedServerCertificates = true;
            ServicePointManager.ServerCertificateValidationCallback +=
                delegate (object sender, X509Certificate cert, X509Chain chain, System.Net.Security.SslPolicyErrors errors) {
                    return acceptUntrustedServerCertificates || errors == System.Net.Security.SslPolicyErrors.None;
                };

            _writeDefaultModuleCatalog = writeDefaultModuleCatalog;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// For example, a base directory of C:\App\ yields C:\App\ModuleCatalog.xaml.
        /// </summary>
        protected static string MakeDefaultModuleCatalogFilePathName() =>
            Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DefaultModuleCatalogFileName);

        protected static string MakeUnityOverrideFilePathName() =>
            Path.Combine(AppDomain.CurrentDomain.BaseDirectory, UnityOverrideFileName);

        /// <summary>
        /// Copies the embedded catalog to disk only when no file is there yet, so an edited catalog
        /// on disk is never replaced.
        /// </summary>
        internal void WriteDefaultModuleCatalog() {
            var catalogFilePathName = MakeDefaultModuleCatalogFilePathName();

            ShellConfigurationManager.TryToDoAnIoAction(() => {
                if (File.Exists(catalogFilePathName))
                    return;

                var moduleCatalogResourceInfo =
                    Application.GetResourceStream(new Uri(DefaultModuleCatalogUri, UriKind.Relative));

                // Without the resource nothing is written, and CreateModuleCatalog later loads the
                // embedded URI directly.
                if (moduleCatalogResourceInfo == null)
                    return;

                // File.Create creates the file, or truncates an existing one, before the resource
                // stream is copied into it.
                using (var defaultModuleCatalog = File.Create(catalogFilePathName))
                    moduleCatalogResourceInfo.Stream.CopyTo(defaultModuleCatalog);
            }, e => { });
        }

        /// <summary>
        /// The base call must run first, because it registers the Prism services that later lines
        /// resolve, such as IRegionManager and the ToolBarTrayRegionAdapter dependencies.
        /// Registrations that pass ContainerControlledLifetimeManager are singletons; the others
        /// get Unity's default transient lifetime.
        /// </summary>
        protected override void ConfigureContainer() {
            _progressViewModel.Message = Global.InitContainer;
            base.ConfigureContainer();

            // Interception is so not straight forward.
            Container.AddNewExtension<Interception>();

            // Built from the user settings and registered as a single instance, so every consumer
            // shares it; its EnableHelpBuilder flag is checked further down in this method.
            _configMgr = new ShellConfigurationManager(
                defaultDomainName: Settings.Default.AuthenticationDomainName,
                workflowDebugMode: Settings.Default.WorkflowDebugMode,
                enableHelpBuilder: Settings.Default.EnableHelpBuilder,
                showLogon: Settings.Default.ShowLogon,
                searchControllerSearchDelay1Char: Settings.Default.SearchControllerSearchDelay1Char,
                searchControllerSearchDelay2Char: Settings.Default.SearchControllerSearchDelay2Char,
                searchControllerSearchDelay3Char: Settings.Default.SearchControllerSearchDelay3Char,
                searchControllerSearchDelay4Char: Settings.Default.SearchControllerSearchDelay4Char,
                searchControllerSearchDelay5Char: Settings.Default.SearchControllerSearchDelay5Char);

            Container.RegisterInstance(_configMgr, new ContainerControlledLifetimeManager());

            // The event manager must be a singleton: publishers and subscribers only reach each
            // other if they resolve the same instance.
            Container.RegisterType<IEventManager, Pharmacy.Presentation.PrismEvent.EventManager>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IConfigurationFileHelper, ConfigurationFileHelper>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IConfigurationReader, ApplicationConfigurationReader>(new ContainerControlledLifetimeManager());

            // These have no lifetime manager, so each Resolve creates a new handler or context
            // object.
            Container.RegisterType<ITokenHandler, ShellTokenHandler>();
            Container.RegisterType<ISessionTokenHandler, ShellSessionTokenHandler>();
            Container.RegisterType<IUserContext, UserContext>();

            Container.RegisterType<ILogonManager, LogonManager>();
            Container.RegisterType<IHealthProfessionalSearchViewModel, HealthProfessionalSearchViewModel>();
            Container.RegisterType<IHealthProfessionalController, HealthProfessionalController>();
            Container.RegisterType<IVersionManager, VersionManager>();
            Container.RegisterType<IUiInvoker, ThreadSafeUiInvoker>();

            Container.RegisterType<IServiceCallManager, ShellServiceCallManager>();

            // Registered as a singleton, so every consumer resolves the same input-context object.
            Container.RegisterType<IInputContextSensitive, InputContextSensitive>(
                new ContainerControlledLifetimeManager());

            Container.RegisterType<IUserContextSensitive, UserContextSensitive>();

            //Register Notification services and Client
            Container.RegisterType<ISessionNotificationClient, Infrastructure.Client.Notification.SignalR.SignalRSessionNotificationClient>();
            Container.RegisterType<ICyvivexClientStatsServiceProxy, CyvivexClientStatsServiceProxy>();
            Container.RegisterType<ICreateUserResetPasswordBaseViewModelController, CreateUserResetPasswordBaseViewModelController>();
            Container.RegisterType<ICdmConfigurationController, CdmConfigurationController>();
            Container.RegisterType<IProviderStatusController, ProviderStatusController>();

            // Create UnityRegister in charge for load all Type/Interface required in this client.
            ClientRegistry.Register(Container);

            // Here proxies are only registered; they are resolved in CreateShell after logon
            // through ProxyClientRegistry.ResolveProxy.
            ProxyClientRegistry.RegisterRegistry(Container);

            WorkflowClientModule.Register(Container);

            Container.RegisterType<IApplicationLoggerController, ApplicationLoggerController>();
            Container.RegisterType<IApplicationLogger, ApplicationLogger>();

            Container.RegisterType<IValidationHelper, ValidationHelper>(
                new ContainerControlledLifetimeManager());

            // Prism 5 eventing interaction.
            Container.Resolve<IEventManager>().Subscribe<BootEvent>(BootEventReceived);

            Container.RegisterType<IMessenger, Messenger>();
            Container.RegisterType<IViewModelFactoryService, ViewModelFactoryService>(
                new ContainerControlledLifetimeManager());

            // The concrete manager is resolved once, so the registrations above must already be in
            // place, and it is then registered as an instance here and again as
            // IServiceCredentialProvider, so both interfaces return this same object.
            var userContextManager = Container.Resolve<UserContextManager>();
            Container.RegisterInstance<Infrastructure.Client.Security.IUserContextManager>(userContextManager);
            
            Container.RegisterType<IApplicationContext, ApplicationContext>(
                new ContainerControlledLifetimeManager());

            Container.RegisterInstance<IServiceCredentialProvider>(userContextManager);
            Container.RegisterType<IImageFileProcessor, ImageFileProcessor>(new ContainerControlledLifetimeManager());

            Container.RegisterType<ITaxesHelper, TaxesHelper>(new ContainerControlledLifetimeManager());

            // When the setting is false, IHelpProviderBuilder gets no registration from this
            // method.
            if (_configMgr.EnableHelpBuilder)
                Container.RegisterType<IHelpProviderBuilder, HelpProviderBuilderUtility>(
                    new ContainerControlledLifetimeManager());

            Container.RegisterType<IShellController, ShellController>();
            Container.RegisterType<IServerStatisticController, ServerStatisticController>();

            // Uses the Interception extension that was added to the container earlier in this
            // method.
            Container.RegisterWithVirtualMethodInterceptor<IPrescriptionPRAModalViewModel, PrescriptionPRAModalViewModel>();
            // Called last, so any mapping in Unity.config replaces the code registrations above.
            OverrideUnityContainerConfig(Container);
        }

        /// <summary>
        /// Called from CreateShell only after logon and proxy resolution, so the concrete
        /// notification client is built once and then shared as the INotificationClient instance.
        /// </summary>
        private void RegisterNotification() {
            var appContext = Container.Resolve<IApplicationContext>();         
            var notificationClient = Container.Resolve<Infrastructure.Client.Notification.SignalR.CyvivexSignalRNotificationClient>();
            Container.RegisterInstance<INotificationClient>(notificationClient);
        }

        /// <summary>
        /// Raised by CloseSplashScreen; Run attaches the only handler, which shuts down the splash
        /// window's dispatcher.
        /// </summary>
        private event EventHandler CloseSplashScreenEvent;

        /// <summary>
        /// This method overrides all configuration so it will be the last to be called in the configuration process.
        /// This way after the complete Bootstrapper configuration this method can override that.
        /// </summary>
        /// <param name="container"></param>
        private void OverrideUnityContainerConfig(IUnityContainer container) {
            // When the file is absent, the registrations from ConfigureContainer stay as they are.
            var unityOverrideFilePathName = MakeUnityOverrideFilePathName();
            ShellConfigurationManager.TryToDoAnIoAction(() => {
                                                            if (!File.Exists(unityOverrideFilePathName))
                                                                return;

                                                            container.OverrideWithConfigFile(new System.IO.FileInfo(unityOverrideFilePathName), UnityConfigSectionName, UnityContainerName);
                                                        });


        }

        // This creates the module catalog used by the bootstrapper process using whatever technique is implemented
        // by the base version of this method (xaml unless overridden).
        protected override IModuleCatalog CreateModuleCatalog() {
            // ConfigureContainer has not run yet at this point, so only the file system and
            // embedded resources are used here.
            _progressViewModel.Message = Global.InitModuleCatalog;
            
            IModuleCatalog moduleCatalog = null;
            // Writes the file before the read below, so on that run the read finds it.
            if (_writeDefaultModuleCatalog)
                WriteDefaultModuleCatalog();

            // moduleCatalog stays null if the file is missing or the read does not complete, and
            // that null triggers the fallback below.
            ShellConfigurationManager.TryToDoAnIoAction(() => {
                                                            var catalogFileName = MakeDefaultModuleCatalogFilePathName();
                                                            if (!File.Exists(catalogFileName))
                                                                return;

                                                            using (var fileReadStream = File.OpenRead(catalogFileName))
                                                                moduleCatalog = Microsoft.Practices.Prism.Modularity.ModuleCatalog.CreateFromXaml(fileReadStream);
                                                        });
            // Falls back to the catalog compiled into the shell assembly, so a catalog is returned
            // even when no file is on disk.
            return moduleCatalog 
                ?? Microsoft.Practices.Prism.Modularity.ModuleCatalog.CreateFromXaml(new Uri(DefaultModuleCatalogUri, UriKind.Relative));
        }

        // Create the shell and then use a dispatcher to create a backgrounder build stream.        
        // We return a value to let the Prism bootstrapping process know that this is the main window.
        // The returned window will be shown after module initialization is complete.
        [SuppressMessage("ReSharper", "RedundantArgumentDefaultValue")]
        [SuppressMessage("ReSharper", "ArgumentsStyleNamedExpression")]
        [SuppressMessage("ReSharper", "ArgumentsStyleOther")]
        protected override DependencyObject CreateShell() {
            // Dev-tool views and their event handler are registered before logon, so the tools can
            // be opened as soon as the shell exists.
            LoadDevTools();
            CheckLogActivation();
            _progressViewModel.Message = Global.InitShell;

            var userContextManager = Container.Resolve<Infrastructure.Client.Security.IUserContextManager>();
            // The handler is attached before StartSession and LogonUser, so a critical logon event
            // raised during either call already triggers the restart.
            userContextManager.OnCriticalLogonEvent.Event += OnCriticalLogonEventOnEvent;

            userContextManager.StartSession();

            _progressViewModel.Message = Global.Authentication;
           
            try {
                PresentationModule.ConfigureBootstrapper(Container, Container.Resolve<IRegionManager>());

                // _progressView is assigned in Run before base.Run, so window-state events
                // received during logon can change the splash.
                Container.Resolve<IEventManager>().Subscribe<WindowStateChangedEvent>(e => _progressView.WindowState = e.WindowState);
                // A logon that returns false ends the process with exit code 0, and the shell is
                // never created.
                if (!userContextManager.LogonUser())
                    Environment.Exit(0);

                CyvivexClientInstanceMetricHelper.RegisterCyvivexInstance(userContextManager.Current);
            }
            catch {
                CloseSplashScreen();
                // The splash dispatcher is shut down first, then the exception is rethrown so it
                // still reaches the caller of Run.
                throw;
            }

            ProxyClientRegistry.ResolveProxy(Container);
            RegisterNotification();           

            // The resolved window becomes Prism's Shell, which InitializeShell casts back to
            // ShellView.
            return Container.Resolve<ShellView>();
        }

        private void CheckLogActivation() {
            try {
                if (IsPharmacyShellLogActive()) {
                    // The log writer receives the same activation check as a method delegate, in
                    // addition to the check just made.
                    _shellLogWriter = new GenericFileLogWriter("PresentationShell", IsPharmacyShellLogActive);

                    // Plain string messages and SignalRLog messages both end up in the same shell
                    // log file.
                    MessageLogger.Register<string>(logMEssage => {
                        MakeShellLog(logMEssage);
                    });
                    MessageLogger.Register<SignalRLog>(log => {
                        MakeShellLog(log.Message);
                    });
                    MessageLogger.Send("Pharmacy.Presentation.Shell Log");
                }
            }catch{
                //Anything happend, then do not implement log
            }
        }

        private void MakeShellLog(string logMessage) {
            if (_shellLogWriter != null)
                _shellLogWriter.Write(logMessage);
        }

        /// <summary>
        /// For example, "True" or "true" enables logging; "yes" fails TryParse, which leaves
        /// isActive false; a missing key also gives false. The result is cached in
        /// IsShellLogActive.
        /// </summary>
        private bool IsPharmacyShellLogActive() {
            try{
                if (IsShellLogActive.HasValue)
                    return IsShellLogActive.Value;

                var shellLogActive = ConfigurationManager.AppSettings["EnablePharmacyShellLog"];
                var isActive = false;
                if (shellLogActive != null)
                    bool.TryParse(shellLogActive, out isActive);

                IsShellLogActive = isActive;
            }catch {
                IsShellLogActive = false;//if anything happend, then do not implement log
            }

            return IsShellLogActive.Value;
        }

        /// <summary>
        /// Triggers the same restart-and-shutdown path as a critical logon event, with
        /// LoginState.Undefined, so no "NV" argument is passed.
        /// </summary>
        public void LaunchCriticalLogonException() {
            OnCriticalLogonEventOnEvent(this, LoginState.Undefined);
        }

        /// <summary>
        /// Example: with a Location of C:\App\Pharmacy.Presentation.Shell.exe, appName is
        /// Pharmacy.Presentation.Shell.exe; removing it leaves C:\App\, and adding Launcher gives
        /// C:\App\Launcher. Stripping the extension twice turns the name into
        /// Pharmacy.Presentation, so the launcher path is
        /// C:\App\Launcher\Pharmacy.Presentation.Launcher.exe. Replace removes every occurrence of
        /// appName from the path, not only the last one.
        /// </summary>
        private void OnCriticalLogonEventOnEvent(object sender, LoginState e) {

            if (Application.ResourceAssembly != null && Application.ResourceAssembly.Location != null) {
                var appName = Path.GetFileName(Application.ResourceAssembly.Location);
                var appPath = Path.Combine(Application.ResourceAssembly.Location.Replace(appName, string.Empty), Launcher);

                appPath = Path.Combine(appPath, Path.GetFileNameWithoutExtension(Path.GetFileNameWithoutExtension(appName)) + $".{Launcher}.exe");
                // Only a Revoked login state passes the "NV" argument; all other states pass null.
                ApplicationExtension.RunRestarter(Application.ResourceAssembly.Location, e == LoginState.Revoked ? new[]{ "NV" } : null, appPath); //Restart ourselves and exit
            }
            // Runs even when no assembly location is known; the null check covers the case where
            // no Application exists.
            Application.Current?.Shutdown();
        }

        private void LoadDevTools() {

            // A singleton, so its HasBeenShown flag persists between ShowDevelopmentToolsEvent
            // publications.
            Container.RegisterType<DevToolsView>(new ContainerControlledLifetimeManager());

            Container.RegisterWithVirtualMethodInterceptor<PalettesViewModel>();
            Container.RegisterWithVirtualMethodInterceptor<FontsViewModel>();

            var regionManager = Container.Resolve<IRegionManager>();
            regionManager
                .RegisterViewWithRegion<PalettesView>(DevToolRegionNames.PaletteChangeRegion)
                .RegisterViewWithRegion<FontsView>(DevToolRegionNames.FontsRegion);

            var eventManager = Container.Resolve<IEventManager>();
            eventManager.Subscribe<ShowDevelopmentToolsEvent>(
                ev => {
                    var devToolsView = Container.Resolve<DevToolsView>();
                    // The window is shown only on the first request; later requests just call
                    // MakeToolsVisible on the same instance.
                    if (!devToolsView.HasBeenShown) {
                        devToolsView.Show();
                        devToolsView.HasBeenShown = true;
                    }
                    devToolsView.MakeToolsVisible();
                });
        }
        
        // The real constructor for the shell.
        // A shell must have an implementation of IRegionManager imported, which is ready
        // by this point.

        protected override void InitializeShell() {
            base.InitializeShell();

            // Shell holds the ShellView returned by CreateShell, so this cast matches it.
            var view = (ShellView)Shell;
            _progressViewModel.Message = Global.InitShell;

            // Setting MainWindow here is what makes Application.Current.MainWindow.Show in Run
            // show the shell rather than the splash.
            Application.Current.MainWindow = view;
            if (view.DataContext is ShellViewModel viewModel)
                viewModel.RefreshUserContext();
        }

        /// <summary>
        /// Use this method to register new mappings of region adapter classes to control types.
        /// </summary>
        /// <returns></returns>
        protected override RegionAdapterMappings ConfigureRegionAdapterMappings() {
            _progressViewModel.Message = Global.InitRegionAdapter;
            // Starts from Prism's default mappings and only adds ToolBarTray; the adapter is
            // resolved from the container so that its dependencies are injected.
            var toReturn = base.ConfigureRegionAdapterMappings();

            toReturn.RegisterMapping(
                typeof(ToolBarTray),
                Container.Resolve<ToolBarTrayRegionAdapter>());

            return toReturn;
        }

        protected override void InitializeModules() {
            _progressViewModel.Message = Global.InitModules;
            // The embedded browser is initialized before any module loads, so modules can create
            // browser controls while they initialize.
            EoWebBrowserExtension.InitializeEoBrowser();
            try {
                base.InitializeModules();
            }
            catch {
                CloseSplashScreen();
                throw;
            }

            // Published only after every module has initialized, so handlers that modules
            // subscribed during initialization receive it.
            Container.Resolve<IEventManager>().Publish(new InstantiateDefaultViewEvent());

            // The workflow proxy, the metrics flag and the notification client start only after
            // modules and the default view exist.
            InitializeWorkflowProxy();
            InitializePerformanceMetrics();
            
            ImageMemoryPressure.SuppressCollect();
            Container.Resolve<ITorsaTroNotificationClient>().Initialize();
        }

        private void InitializeWorkflowProxy() {
            var workflowClientManager = Container.Resolve<IWorkflowClientManager>();
            var appContext = Container.Resolve<IApplicationContext>();

            // The handler is attached before Initialize, so a connection made during
            // initialization still raises the event here.
            workflowClientManager.OnNotificationClientConnected += OnNotificationClientConnected;

            workflowClientManager.Initialize(Container, new List<Type> {
                typeof(IWorkflowClientController)
            });

            Container.Resolve<IWorkflowClientController>().Initialize();
        }

        private void OnNotificationClientConnected(object sender, EventArgs e) {
            // The publish is handed to TaskManager.StartNewWithNoContext instead of running inside
            // the connection callback.
            TaskManager.StartNewWithNoContext(() => Container.Resolve<IEventManager>().Publish(new NotificationClientConnectEvent()));
        }

        private void InitializePerformanceMetrics() {
            var appContext = Container.Resolve<IApplicationContext>();
            
            // Sets a static flag from application configuration, so it affects metrics recording
            // for the whole process.
            Pharmacy.Presentation.Log.OperationLogger.MetricsLogger.EnableMetricsRecordingToFile =
                                appContext.GetConfiguration<bool>(ConfigurationProperty.EnablePerformanceMetrics);
        }

        private void CloseSplashScreen() {
            // With no subscriber nothing happens; the only handler is attached in Run.
            if(CloseSplashScreenEvent != null)
                CloseSplashScreenEvent(this, null);
        }

        private void BootEventReceived(BootEvent e) {
            // During module initialization the resource texts are used as format strings that take
            // the event's title and message; otherwise the event text is shown as it is.
            _progressViewModel.Title = e.IsModuleInit ? string.Format(Global.InitModules, e.Title) : e.Title;
            _progressViewModel.Message = e.IsModuleInit ? string.Format(Global.InitModule, e.Message) : e.Message;
        }

        /// <summary>
        /// The splash is created and shown before base.Run, so every phase message is visible.
        /// After base.Run, MainWindow is the shell set in InitializeShell; it is shown,
        /// ApplicationStartedEvent is published, and only then is the splash closed.
        /// </summary>
        public override void Run(bool runWithDefaultConfiguration) {
            _progressView = new ProgressView(_progressViewModel);
            CloseSplashScreenEvent += (sender, e) => _progressView.Dispatcher.InvokeShutdown();
            _progressView.Show();

            base.Run(runWithDefaultConfiguration);

            Application.Current.MainWindow.Show();
            Container.Resolve<IEventManager>().Publish(new ApplicationStartedEvent());

            _progressView.Close();
        }
        /// <summary>
        /// Assigned in Run and used by the window-state subscription made in CreateShell.
        /// </summary>
        private ProgressView _progressView;

        #endregion
    }
}
