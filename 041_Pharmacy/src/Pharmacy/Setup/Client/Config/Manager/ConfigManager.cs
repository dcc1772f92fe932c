using Infrastructure.Common;
using Infrastructure.Common.Setup;
using Infrastructure.DataContract.Splunk;
using Microsoft.Win32.TaskScheduler;
using Pharmacy.Setup.Client.Config.Helper;
using Pharmacy.Setup.Client.Config.Properties;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Pharmacy.Setup.Client.Config.Manager
{
    public class ConfigManager
    {
        #region Constants

        /// <summary>
        /// Name of the shell application file.
        /// </summary>
        private const string ShellFileName = "Pharmacy.Presentation.Shell.exe";

        /// <summary>
        /// Folder of the windows service files.
        /// </summary>
        private const string WindowsSvcFolder = "WindowsService";

        /// <summary>
        /// Name of the printing Agent application file.
        /// </summary>
        private const string PrintingAgentApplicationFileName = "Pharmacy.PrintingAgent.exe";

        /// <summary>
        /// Name of the dispenser Agent application file.
        /// </summary>
        private const string DispenserAgentApplicationFileName = "Pharmacy.DispenserAgent.exe";

        /// <summary>
        /// Name of the scanner Agent application file.
        /// </summary>
        private const string ScannerAgentApplicationFileName = "Pharmacy.ScannerAgent.exe";

        /// <summary>
        /// Name of the fax Agent application file.
        /// </summary>
        private const string FaxAgentApplicationFileName = "Pharmacy.FaxAgent.exe";

        /// <summary>
        /// Name of the printing agent service
        /// </summary>
        private const string PrintingAgentSvcName = "BriviLorPrintingAgent";

        /// <summary>
        /// Name of the dispenser agent service
        /// </summary>
        private const string DispenserAgentSvcName = "BriviLorDispenserAgent";

        /// <summary>
        /// Name of the scanner agent service
        /// </summary>
        private const string ScannerAgentSvcName = "BriviLorScannerAgent";

        /// <summary>
        /// Name of the fax agent service
        /// </summary>
        private const string FaxAgentSvcName = "BriviLorFaxAgent";

        /// <summary>
        /// Name of the folder of the update launcher.
        /// </summary>
        private const string LauncherSvcFolder = "Launcher";

        /// <summary>
        /// Name of the launcher application file.
        /// </summary>
        private const string LauncherSvcFileName = "Pharmacy.Presentation.Launcher.exe";

        /// <summary>
        /// Name of the workstation UID setting.
        /// </summary>
        private const string WorkstationUidSettingName = "WorkstationUid";

        /// <summary>
        /// Name of the credential token setting.
        /// </summary>
        private const string CredentialTokenSettingName = "CredentialToken";

        /// <summary>
        /// Name of the section containing all Webservices endpoint addresses.
        /// </summary>
        private const string ServiceModelClientSection = "system.serviceModel/client";

        /// <summary>
        /// Name of the diagnostics web service bindings.
        /// </summary>
        private const string DiagnosticHttpBindingName = "DiagnosticLogServiceHttpsEndPoint";

        /// <summary>
        /// Name of the diagnostics splunk index.
        /// </summary>
        private const string SplunkIndexName = "SplunkIndex";

        /// <summary>
        /// Name of the diagnostics splunk url.
        /// </summary>
        private const string SplunkUrlName = "SplunkUrl";

        /// <summary>
        /// Name of the version control service.
        /// </summary>
        private const string VersionHttpBindingName = "VersionControlServiceEndPoint";

        /// <summary>
        /// Name of the Notification service endpoint.
        /// </summary>
        private const string PharmacyServiceNotificationName = "NotificationServer";

        /// <summary>
        /// Name of the Session Notification service endpoint.
        /// </summary>
        private const string PharmacySessionServiceNotificationName = "SessionNotificationServer";

        /// <summary>
        /// Setting name of the setting holding the issuer identity of the WCF service certificate.
        /// </summary>
        private const string IssuerIdentitySettingName = "IssuerIdentity";

        /// <summary>
        /// Wildcard to determine that a development server is defined in the server list.
        /// </summary>
        private const string Wildcard = "*.";

        /// <summary>
        /// The key per which localhost can be identified..
        /// </summary>
        private const string Localhost = "localhost";

        /// <summary>
        /// The value to hold in case of a non-specified update launcher schedule.
        /// </summary>
        private readonly DateTime _defaultSchedule = new DateTime(1, 1, 1, 06, 0, 0, DateTimeKind.Local);

        /// <summary>
        /// Name of the update launcher scheduled task.
        /// </summary>
        private const string LauncherScheduledTaskName = "Cyvivex auto update launcher";

        /// <summary>
        /// Name of the AutoUpdateActive setting
        /// </summary>
        private const string AutoUpdateActiveSettingName = "AutoUpdateActive";

        /// <summary>
        /// Name of the AutoUpdateSchedule setting
        /// </summary>
        private const string AutoUpdateScheduleSettingName = "AutoUpdateSchedule";

        /// <summary>
        /// The schedule string format.
        /// </summary>
        private const string ScheduleFormat = "HH:mm:ss";

        /// <summary>
        /// Name of the application settings section inside configuration files.
        /// </summary>
        private const string ApplicationSettingSection = "applicationSettings";

        /// <summary>
        /// Name of the Pharmacy.Presentation.Shell.Properties.Settings section inside configuration files.
        /// </summary>
        private const string PharmacyShellSettingsSection = "Pharmacy.Presentation.Shell.Properties.Settings";

        /// <summary>
        /// Name of the IWSTrust13Sync contract inside configuration files.
        /// </summary>
        private const string IwsTrustDataContract = "SecurityService.IWSTrust13Sync";

        /// <summary>
        /// Name of the sslOffloadBinding inside configuration files.
        /// </summary>
        private const string SslOffloadBinding = "sslOffloadBinding";

        /// <summary>
        /// Name of the ws2007HttpBinding binding.
        /// </summary>
        private const string HttpBinding = "ws2007HttpBinding";

        /// <summary>
        /// Name of the AuthenticationDomainName setting
        /// </summary>
        private const string AuthenticationDomainSettingName = "AuthenticationDomainName";

        /// <summary>
        /// Name of the ConcordFaxInboundWSSoap name
        /// </summary>
        private const string ConcordFaxInboundBindingName = "ConcordFaxInboundWSSoap";

        /// <summary>
        /// Name of the RunAsConsole setting
        /// </summary>
        private const string RunAsConsoleSettingName = "RunAsConsole";

        /// <summary>
        /// Name of the windows service run as console scheduled task.
        /// </summary>
        private const string RunAsConsoleScheduledTaskName = "Cyvivex windows service run as console";

        #endregion Constants

        #region Class fields

        /// <summary>
        /// The current client application folder location.
        /// </summary>
        private readonly String _currentAssemblyPath;

        /// <summary>
        /// The current client application filename.
        /// </summary>
        private readonly String _currentApplicationFileName;

        /// <summary>
        /// Flag indicating if this is a Windows service installation.
        /// </summary>
        private readonly Lazy<bool> _isWindowsService;

        /// <summary>
        /// Flag indicating if this is a Diagnostic endpoint available installation.
        /// </summary>
        private readonly Lazy<bool> _isDiagnostic;

        /// <summary>
        /// Configuration of the shell application.
        /// </summary>
        private Lazy<Configuration> _configShell;

        /// <summary>
        /// Configuration of the printing Agent windows service application.
        /// </summary>
        private Lazy<Configuration> _configPrintingSvc;

        /// <summary>
        /// Configuration of the dispenser Agent windows service application.
        /// </summary>
        private Lazy<Configuration> _configDispenserSvc;

        /// <summary>
        /// Configuration of the scanner Agent windows service application.
        /// </summary>
        private Lazy<Configuration> _configScannerSvc;

        /// <summary>
        /// Configuration of the fax Agent windows service application.
        /// </summary>
        private Lazy<Configuration> _configFaxSvc;

        /// <summary>
        /// Configuration of the launcher application.
        /// </summary>
        private Lazy<Configuration> _configLauncherSvc;

        /// <summary>
        /// Helper class to manage default configuration data.
        /// </summary>
        private readonly DataManager _dataManager;

        /// <summary>
        /// Backup of the shell application configuration file.
        /// </summary>
        private XDocument _configShellBackup;

        /// <summary>
        /// Backup of the printing Agent application configuration file.
        /// </summary>
        private XDocument _configPrintingAgentSvcBackup;

        /// <summary>
        /// Backup of the launcher application configuration file.
        /// </summary>
        private XDocument _configLauncherSvcBackup;

        #endregion Class fields

        #region Construction

        /// <summary>
        /// Opens the configuration file of the given .NET executable file.
        /// </summary>
        /// <param name="exeFilePath">The path to the exe file.</param>
        /// <returns>The configuration of the application if found, null otherwise.</returns>
        private Configuration GetConfiguration(String exeFilePath)
        {
            Configuration configuration = null;
            if (File.Exists(exeFilePath))
            {
                try
                {
                    configuration = ConfigurationManager.OpenExeConfiguration(exeFilePath);
                }
                catch (ConfigurationErrorsException e)
                {
                    PharmacySetupClientConfigLoggerHelper.Error(string.Format("Failed to get the configuration for application {0} with the following exception: {1}", exeFilePath, e.Message), GetType());
                }
            }
            return configuration;
        }

        /// <summary>
        /// Reads the previous configuration file.
        /// </summary>
        /// <param name="configFilePath">The path to the configuration file.</param>
        /// <returns>The configuration file if found, null otherwise.</returns>
        private XDocument GetPreviousConfiguration(string configFilePath)
        {
            XDocument xmlDocument = null;
            if (File.Exists(configFilePath))
            {
                try
                {
                    xmlDocument = XDocument.Load(configFilePath);
                }
                catch (System.Xml.XmlException e)
                {
                    PharmacySetupClientConfigLoggerHelper.Error(string.Format("Failed to load the configuration for application {0} with the following exception: {1}", configFilePath, e.Message), GetType());
                }
            }
            return xmlDocument;
        }

        #endregion Construction

        #region Properties

        /// <summary>
        /// Value indicating if the application is running in a Windows service environment.
        /// </summary>
        public bool IsWindowsService
        {
            get { return _isWindowsService.Value; }
        }

        /// <summary>
        /// Value indicating if the diagnostic endpoint is available.
        /// </summary>
        public bool IsDiagnostic
        {
            get { return _isDiagnostic.Value; }
        }

        /// <summary>
        /// Pharmacy server endpoint.
        /// </summary>
        public string ServerEndPoint { set; get; }

        /// <summary>
        /// Workstation UID.
        /// </summary>
        public string WorkstationUid { set; get; }

        /// <summary>
        /// Credential token.
        /// </summary>
        public string CredentialToken { set; get; }

        /// <summary>
        /// Diagnostic Server.
        /// </summary>
        public string DiagnosticServer { set; get; }

        /// <summary>
        /// Diagnostic splunk index.
        /// </summary>
        public string SplunkIndex { set; get; }

        /// <summary>
        /// Diagnostic splunk url.
        /// </summary>
        public string SplunkUrl { set; get; }

        /// <summary>
        /// Authentication domain.
        /// </summary>
        public string AuthenticationDomain { set; get; }

        /// <summary>
        /// List of available endpoints with server name and certificate UID per endpoint.
        /// </summary>
        public Dictionary<string, ServerInfo> ServerEndPointList { private set; get; }

        /// <summary>
        /// List of available pharmacy workstations with a UID and name per workstation.
        /// </summary>
        public Dictionary<string, string> WorkstationList { private set; get; }

        /// <summary>
        /// List of available certificates with UID and file key per certificate.
        /// </summary>
        public Dictionary<string, CertificateInfo> CertificateList { private set; get; }

        /// <summary>
        /// is secure
        /// </summary>
        public bool IsSecured { set; get; }

        /// <summary>
        /// is Auto Update Active
        /// </summary>
        public bool AutoUpdateActive { set; get; }

        /// <summary>
        /// Auto Update Schedule
        /// </summary>
        public DateTime AutoUpdateSchedule { set; get; }

        /// <summary>
        /// should run as console
        /// </summary>
        public bool RunAsConsole { set; get; }

        #endregion Properties

        #region Constructions

        /// <summary>
        /// Initializes the class.
        /// </summary>
        /// <param name="shellFolder">Shell installation folder.</param>
        public ConfigManager(DirectoryInfo shellFolder)
        {
            _dataManager = new DataManager();

            _currentAssemblyPath = shellFolder.FullName;
            var location = Assembly.GetExecutingAssembly().Location;
            _currentApplicationFileName = Path.GetFileName(location);

            // The service folder backup is copied into the main Backup folder before
            // LoadConfiguration reads it. This is what lets the printing agent's previous settings
            // be found there.
            if(Directory.Exists(Path.Combine(_currentAssemblyPath, WindowsSvcFolder, "Backup\\")))
            {
                // The copy must happen before LoadConfiguration, which reads the backup files
                // eagerly.
                BackupHelper.CopyDirectory(Path.Combine(_currentAssemblyPath, WindowsSvcFolder, "Backup\\"), Path.Combine(_currentAssemblyPath, "Backup\\"), false);
            }

            // Backups are loaded immediately, but the live configurations open only when first
            // used.
            LoadConfiguration();

            // A service installation is recognised only by the printing agent config being
            // present. The other agents are assumed to be installed alongside it.
            _isWindowsService = new Lazy<bool>(() => _configPrintingSvc.Value != null);
            _isDiagnostic = new Lazy<bool>(GetIsDiagnostic);
            IsSecured = true;
            RunAsConsole = false;

            AutoUpdateActive = true;
            AutoUpdateSchedule = _defaultSchedule;
        }

        private void LoadConfiguration()
        {
            // A null backup, whether from a missing file or a failed load, makes every
            // ReadPrevious* method fall back to the live configuration.
            _configShellBackup = GetPreviousConfiguration(Path.Combine(_currentAssemblyPath, "Backup\\", ShellFileName) + ".config");
            _configPrintingAgentSvcBackup = GetPreviousConfiguration(Path.Combine(_currentAssemblyPath, "Backup\\", PrintingAgentApplicationFileName) + ".config");
            _configLauncherSvcBackup = GetPreviousConfiguration(Path.Combine(_currentAssemblyPath, LauncherSvcFolder, "Backup\\", LauncherSvcFileName) + ".config");
            _configShell = new Lazy<Configuration>(() => GetConfiguration(Path.Combine(_currentAssemblyPath, ShellFileName)));
            _configPrintingSvc = new Lazy<Configuration>(() => GetConfiguration(Path.Combine(_currentAssemblyPath, PrintingAgentApplicationFileName)));
            _configDispenserSvc = new Lazy<Configuration>(() => GetConfiguration(Path.Combine(_currentAssemblyPath, DispenserAgentApplicationFileName)));
            _configScannerSvc = new Lazy<Configuration>(() => GetConfiguration(Path.Combine(_currentAssemblyPath, ScannerAgentApplicationFileName)));
            _configFaxSvc = new Lazy<Configuration>(() => GetConfiguration(Path.Combine(_currentAssemblyPath, FaxAgentApplicationFileName)));
            _configLauncherSvc = new Lazy<Configuration>(() => GetConfiguration(Path.Combine(_currentAssemblyPath, LauncherSvcFolder, LauncherSvcFileName)));
        }

        /// <summary>
        /// Initializes the server endpoints and current endpoint.
        /// </summary>
        public void Initialize()
        {
            ServerEndPointList = ServerInfoReader.ReadServer(Resources.Servers);
            ServerEndPoint = ReadPreviousServerEndPoint();
            if (string.IsNullOrEmpty(ServerEndPoint))
            {
                // First() throws when the server list is empty. The list must hold at least one
                // entry.
                ServerEndPoint = ServerEndPointList.First().Value.Name;
            }

            WorkstationList = _dataManager.ReadWorkstation();
            WorkstationUid = ReadPreviousWorkstationUid();

            CertificateList = CertificateInfoReader.ReadCertificateXml(Resources.Certificates);

            if (IsWindowsService)
            {
                // The token is read only for service installations. Otherwise it stays null unless
                // a parameter supplies one.
                CredentialToken = ReadPreviousCredentialToken();
            }

            // Each value comes from the backup when one exists, otherwise from the live file.
            // Parameters below then override it.
            DiagnosticServer = ReadPreviousDiagnosticServer();
            var splunkConfig = ReadPreviousSplunkConfig();
            SplunkIndex = splunkConfig.Index;
            SplunkUrl = splunkConfig.Url;
            AuthenticationDomain = ReadPreviousAuthenticationDomain();
            var isSecured = ReadPreviousIsSecured();
            if (isSecured != null)
            {
                IsSecured = isSecured.Value;
            }

            // This replaces the constructor default unconditionally. ReadPreviousAutoUpdateActive
            // returns true when nothing readable is found.
            AutoUpdateActive = ReadPreviousAutoUpdateActive();
            AutoUpdateSchedule = ReadPreviousAutoUpdateSchedule();

            RunAsConsole = ReadPreviousRunAsConsole();

            // --- parameter settings override
            if (!string.IsNullOrEmpty(ParametersManager.ServerEndPoint))
            {
                ServerEndPoint = ParametersManager.ServerEndPoint;
            }

            if (!string.IsNullOrEmpty(ParametersManager.WorkstationUid))
            {
                WorkstationUid = ParametersManager.WorkstationUid;
            }

            if (!string.IsNullOrEmpty(ParametersManager.CredentialToken))
            {
                CredentialToken = ParametersManager.CredentialToken;
            }

            if (!string.IsNullOrEmpty(ParametersManager.DiagnosticServer))
            {
                DiagnosticServer = ParametersManager.DiagnosticServer;
            }

            if (!string.IsNullOrEmpty(ParametersManager.SplunkIndex))
            {
                SplunkIndex = ParametersManager.SplunkIndex;
            }

            if (!string.IsNullOrEmpty(ParametersManager.SplunkUrl))
            {
                SplunkUrl = ParametersManager.SplunkUrl;
            }
            if (!string.IsNullOrEmpty(ParametersManager.AuthenticationDomain))
            {
                AuthenticationDomain = ParametersManager.AuthenticationDomain;
            }

            if (ParametersManager.IsSecured != null)
            {
                IsSecured = ParametersManager.IsSecured.Value;
            }

            // A value that cannot be parsed as a boolean enables auto update rather than keeping
            // the previous value.
            if (!string.IsNullOrEmpty(ParametersManager.AutoUpdateActive))
            {
                bool active;
                if (bool.TryParse(ParametersManager.AutoUpdateActive, out active))
                {
                    AutoUpdateActive = active;
                }

                else
                {
                    AutoUpdateActive = true;
                }
            }

            if (!string.IsNullOrEmpty(ParametersManager.AutoUpdateSchedule))
            {
                try
                {
                    // The null provider means the current culture is used, and the date part
                    // becomes today. Only Hour and Minute are used afterwards. Any parse failure
                    // resets to 06:00, not to the previous schedule.
                    AutoUpdateSchedule = DateTime.ParseExact(ParametersManager.AutoUpdateSchedule, ScheduleFormat, null);
                }
                catch (Exception)
                {
                    AutoUpdateSchedule = _defaultSchedule;
                }
            }

            if (!string.IsNullOrEmpty(ParametersManager.RunAsConsole))
            {
                bool asConsole;
                if (bool.TryParse(ParametersManager.RunAsConsole, out asConsole))
                {
                    RunAsConsole = asConsole;
                }
                else
                {
                    RunAsConsole = false;
                }
            }

            // Checked last so it wins over a token given as a parameter.
            if (ParametersManager.ClearCredentialToken)
            {
                CredentialToken = string.Empty;
            }
        }

        #endregion Constructions

        #region Class methods

        /// <summary>
        /// Update client configurations.
        /// </summary>
        public void Configure()
        {
            // Creates new Lazy instances so the live files are opened again from disk and the
            // backups reread before writing. The objects read during Initialize are not reused.
            LoadConfiguration();

            // The shell is configured before the launcher runs, so the launcher starts against the
            // updated shell settings.
            ConfigureShell();
            ConfigureLauncherSvc();

            if (!ParametersManager.IsLocalOnly)
            {
                // Runs synchronously because InvokeLauncher waits for exit, so the agents are only
                // configured after the launcher finishes.
                InvokeLauncher(Path.Combine(_currentAssemblyPath, LauncherSvcFolder, LauncherSvcFileName));
            }

            ConfigureWindowsSvc();

            if (ParametersManager.IsLaunch)
            {
                InvokeShell(Path.Combine(_currentAssemblyPath, ShellFileName));
            }
        }

        public void Cleanup()
        {
            DeleteLauncherScheduledTask();
        }

        private void InvokeLauncher(string filePath)
        {
            try
            {
                var info = new ProcessStartInfo()
                {
                    FileName = filePath,
                    Arguments ="/RemoteContentOnly"
                };
                if (ParametersManager.IsAutoUpdate || ParametersManager.IsQuiet)
                {
                    info.Arguments += " /AutoUpdate";
                }

                PharmacySetupClientConfigLoggerHelper.Info(string.Format("Invoke launcher: {0} {1}", filePath, info.Arguments), GetType());

                var process = Process.Start(info);
                if (process != null)
                {
                    // force setup to resume only after installation complete
                    process.WaitForExit();
                    process.Dispose();
                }
            }
            catch (Exception e)
            {
                PharmacySetupClientConfigLoggerHelper.Error(string.Format("Failed to invoke launcher: {0}", e.Message), GetType());
            }            
        }

        private void InvokeShell(string filePath)
        {
            try
            {
                PharmacySetupClientConfigLoggerHelper.Info(string.Format("Invoke shell: {0}", filePath), GetType());
                var process = Process.Start(new ProcessStartInfo()
                {
                    FileName = filePath
                });
                if (process != null)
                {
                    process.Dispose();
                }
            }
            catch (Exception e)
            {
                PharmacySetupClientConfigLoggerHelper.Error(string.Format("Failed to invoke the shell: {0}", e.Message), GetType());
            }
        }

        public void ConfigureWindowsSvc()
        {
            PharmacySetupClientConfigLoggerHelper.Info("Configure the client windows service", GetType());

            if (_configPrintingSvc.Value == null)
            {
                PharmacySetupClientConfigLoggerHelper.Info("Exiting Configure the client windows service", GetType());
                return;
            }

            // Services are stopped and leftover processes killed before the configs are rewritten.
            // This also ends console instances, which run outside the service manager. The
            // timeouts are in milliseconds.
            WindowServiceManager.StopService(PrintingAgentSvcName, 5000);
            WindowServiceManager.StopService(DispenserAgentSvcName, 5000);
            WindowServiceManager.StopService(ScannerAgentSvcName, 5000);
            WindowServiceManager.StopService(FaxAgentSvcName, 5000);
            KillInstances(Path.GetFileNameWithoutExtension(PrintingAgentApplicationFileName));
            KillInstances(Path.GetFileNameWithoutExtension(DispenserAgentApplicationFileName));
            KillInstances(Path.GetFileNameWithoutExtension(ScannerAgentApplicationFileName));
            KillInstances(Path.GetFileNameWithoutExtension(FaxAgentApplicationFileName));

            Update(_configPrintingSvc.Value);
            Update(_configDispenserSvc.Value);
            Update(_configScannerSvc.Value);
            Update(_configFaxSvc.Value);

            // An empty token means the agents cannot authenticate, so they are stopped and set to
            // manual start.
            if (!string.IsNullOrEmpty(CredentialToken))
            {
                if (RunAsConsole)
                {
                    PharmacySetupClientConfigLoggerHelper.Info("Configure the client windows service credential console", GetType());
                    // if we are running in console mode now, no need to run the task now, but on next boot
                    CreateRunAsConsoleScheduledTask();
                    // The processes are started directly in console mode. Their Process objects
                    // are neither awaited nor disposed.
                    Process.Start(new ProcessStartInfo()
                    {
                        Arguments = "/Console",
                        FileName = Path.Combine(_currentAssemblyPath, PrintingAgentApplicationFileName)
                    });
                    // Set to manual so the service manager does not start a second instance beside
                    // the console process.
                    WindowServiceManager.SetWindowsSvcStartMode(PrintingAgentSvcName, WindowServiceStartMode.Manual);

                    Process.Start(new ProcessStartInfo()
                    {
                        Arguments = "/Console",
                        FileName = Path.Combine(_currentAssemblyPath, DispenserAgentApplicationFileName)
                    });
                    WindowServiceManager.SetWindowsSvcStartMode(DispenserAgentSvcName, WindowServiceStartMode.Manual);

                    Process.Start(new ProcessStartInfo()
                    {
                        Arguments = "/Console",
                        FileName = Path.Combine(_currentAssemblyPath, ScannerAgentApplicationFileName)
                    });
                    WindowServiceManager.SetWindowsSvcStartMode(ScannerAgentSvcName, WindowServiceStartMode.Manual);

                    Process.Start(new ProcessStartInfo()
                    {
                        Arguments = "/Console",
                        FileName = Path.Combine(_currentAssemblyPath, FaxAgentApplicationFileName)
                    });
                    WindowServiceManager.SetWindowsSvcStartMode(FaxAgentSvcName, WindowServiceStartMode.Manual);
                }
                else
                {
                    PharmacySetupClientConfigLoggerHelper.Info("Configure the client windows service credential", GetType());
                    // no longer running in console mode, make sure console mode task is removed
                    DeleteRunAsConsoleScheduledTask();

                    WindowServiceManager.SetWindowsSvcStartMode(PrintingAgentSvcName, WindowServiceStartMode.AutomaticDelayed);
                    // 60 * 1000 = 60000 ms, a one-minute recovery delay.
                    WindowServiceManager.SetWindowsSvcRecoveryMode(PrintingAgentSvcName, 60 * 1000);
                    // The agent is started right away here. Unlike console mode, it does not wait
                    // for the next boot.
                    WindowServiceManager.StartService(PrintingAgentSvcName, 5000);

                    WindowServiceManager.SetWindowsSvcStartMode(DispenserAgentSvcName, WindowServiceStartMode.AutomaticDelayed);
                    WindowServiceManager.SetWindowsSvcRecoveryMode(DispenserAgentSvcName, 60 * 1000);
                    WindowServiceManager.StartService(DispenserAgentSvcName, 5000);

                    WindowServiceManager.SetWindowsSvcStartMode(ScannerAgentSvcName, WindowServiceStartMode.AutomaticDelayed);
                    WindowServiceManager.SetWindowsSvcRecoveryMode(ScannerAgentSvcName, 60 * 1000);
                    WindowServiceManager.StartService(ScannerAgentSvcName, 5000);

                    WindowServiceManager.SetWindowsSvcStartMode(FaxAgentSvcName, WindowServiceStartMode.AutomaticDelayed);
                    WindowServiceManager.SetWindowsSvcRecoveryMode(FaxAgentSvcName, 60 * 1000);
                    WindowServiceManager.StartService(FaxAgentSvcName, 5000);
                }
            }
            else
            {
                PharmacySetupClientConfigLoggerHelper.Info("Configure the client windows service no credential ", GetType());
                WindowServiceManager.StopService(PrintingAgentSvcName, 5000);
                WindowServiceManager.SetWindowsSvcStartMode(PrintingAgentSvcName, WindowServiceStartMode.Manual);

                WindowServiceManager.StopService(DispenserAgentSvcName, 5000);
                WindowServiceManager.SetWindowsSvcStartMode(DispenserAgentSvcName, WindowServiceStartMode.Manual);

                WindowServiceManager.StopService(ScannerAgentSvcName, 5000);
                WindowServiceManager.SetWindowsSvcStartMode(ScannerAgentSvcName, WindowServiceStartMode.Manual);

                WindowServiceManager.StopService(FaxAgentSvcName, 5000);
                WindowServiceManager.SetWindowsSvcStartMode(FaxAgentSvcName, WindowServiceStartMode.Manual);
            }
        }

        public void ConfigureLauncherSvc()
        {
            PharmacySetupClientConfigLoggerHelper.Info("Configure the Cyvivex launcher", GetType());

            // Without a launcher config the scheduled task is neither created nor deleted.
            if (_configLauncherSvc.Value == null)
            {
                return;
            }
            Update(_configLauncherSvc.Value);

            // Task failures are only logged so they do not stop the rest of Configure.
            try
            {
                if (AutoUpdateActive)
                {
                    CreateLauncherScheduledTask();
                }
                else
                {
                    DeleteLauncherScheduledTask();
                }
            }
            catch (Exception ex)
            {
                PharmacySetupClientConfigLoggerHelper.Error("TaskError : " + ex.ToString(), GetType());
            }
        }

        /// <summary>
        /// Creates two schedules of the update launcher,
        /// on boot and daily at a given schedule time.
        /// </summary>
        private void CreateLauncherScheduledTask()
        {
            if (ParametersManager.SkipLauncherScheduledTask)
            {
                return;
            }

            // Get the service on the local machine
            using (var service = new TaskService())
            {
                // Create a new task definition and assign properties
                var task = service.NewTask();
                task.Principal.RunLevel = TaskRunLevel.Highest;
                task.RegistrationInfo.Description = "This task run the daily Cyvivex auto update launcher";


                // Create a trigger that will fire the task at this time every day
                task.Triggers.Add(new DailyTrigger(1) { StartBoundary = DateTime.Today.AddDays(1).AddHours(AutoUpdateSchedule.Hour).AddMinutes(AutoUpdateSchedule.Minute), RandomDelay = new TimeSpan(0, 1, 0, 0) });
                // The boot trigger is active only after the same StartBoundary, with a one-minute
                // delay after boot.
                task.Triggers.Add(new BootTrigger { StartBoundary = DateTime.Today.AddDays(1).AddHours(AutoUpdateSchedule.Hour).AddMinutes(AutoUpdateSchedule.Minute), Delay = new TimeSpan(0, 1, 0) });
                task.Actions.Add(new ExecAction(Path.Combine(_currentAssemblyPath, LauncherSvcFolder, LauncherSvcFileName), "/AutoUpdate", null));

                // Register the task in the root folder of the local machine
                // to run under the SYSTEM service account
                service.RootFolder.RegisterTaskDefinition(LauncherScheduledTaskName, task, TaskCreation.CreateOrUpdate, "SYSTEM", null, TaskLogonType.ServiceAccount);
            }
        }

        /// <summary>
        /// Deletes the scheduled update launcher task.
        /// </summary>
        private void DeleteLauncherScheduledTask()
        {
            using (var service = new TaskService())
            {
                // false suppresses the exception when the task does not exist, so deleting is
                // idempotent.
                service.RootFolder.DeleteTask(LauncherScheduledTaskName, false);
            }
        }

        /// <summary>
        /// Create the scheduled task for running as a console
        /// </summary>
        private void CreateRunAsConsoleScheduledTask()
        {
            PharmacySetupClientConfigLoggerHelper.Info("Configure CreateRunAsConsoleScheduledTask: " + ParametersManager.SkipRunAsConsoleScheduledTask.ToString(), GetType());

            if (ParametersManager.SkipRunAsConsoleScheduledTask)
            {
                return;
            }

            try
            {
                // Get the service on the local machine
                using (var service = new TaskService())
                {
                    // Create a new task definition and assign properties
                    var task = service.NewTask();
                    task.Principal.RunLevel = TaskRunLevel.Highest;
                    task.RegistrationInfo.Description = "This task start the client windows service in console mode on boot";


                    var logonTrigger = new LogonTrigger();
                    // When the current user cannot be determined, the trigger is still registered
                    // without a UserId. The library then fires it for any user's logon.
                    try
                    {
                        logonTrigger.Delay = new TimeSpan(0, 1, 0);
                        logonTrigger.UserId = WindowsIdentity.GetCurrent().Name;
                    }
                    catch (Exception e)
                    {
                        PharmacySetupClientConfigLoggerHelper.Error(string.Format("Failed to get current user: {0}", e), GetType());
                    }

                    task.Triggers.Add(logonTrigger);
                    // The task reruns this setup program, not the agents.
                    // /SkipRunAsConsoleScheduledTask keeps that rerun from registering the task
                    // again, and /Quiet keeps it non-interactive.
                    task.Actions.Add(new ExecAction(Path.Combine(_currentAssemblyPath, _currentApplicationFileName), "/RunAsConsole=True /SkipRunAsConsoleScheduledTask /Quiet", null));

                    // Register the task in the root folder of the local machine
                    // with the credentials used for this process

                    service.RootFolder.RegisterTaskDefinition(RunAsConsoleScheduledTaskName, task);
                }
            }
            catch (Exception ex)
            {
                PharmacySetupClientConfigLoggerHelper.Error(string.Format("Failed to CreateRunAsConsoleScheduledTask: {0}", ex), GetType());
                // Rethrown, unlike the launcher task, so the caller of ConfigureWindowsSvc sees
                // the failure.
                throw;
            }
        }

        /// <summary>
        /// Deletes the scheduled windows service run as console task.
        /// </summary>
        private void DeleteRunAsConsoleScheduledTask()
        {
            using (var service = new TaskService())
            {
                service.RootFolder.DeleteTask(RunAsConsoleScheduledTaskName, false);
            }
        }

        /// <summary>
        /// Updates the settings on the shell application configuration.
        /// </summary>
        public void ConfigureShell(bool updateSettings = true)
        {
            PharmacySetupClientConfigLoggerHelper.Info("Configure the Cyvivex shell", GetType());

            if (_configShell.Value == null)
            {
                return;
            }

            Update(_configShell.Value);
        }

        /// <summary>
        /// Retrieve a list of all web service endpoints of the shell configuration.
        /// </summary>
        /// <returns>List of URL's.</returns>
        public IEnumerable<Uri> GetAllWebServices()
        {
            IList<Uri> endpointUrLs = null;

            if (_configShell.Value != null)
            {
                var section = ServiceModelSectionGroup.GetSectionGroup(_configShell.Value);
                if (section != null && (section.Client != null && (
                    section.Client.Endpoints != null && section.Client.Endpoints.Count > 0)))
                {
                    // Returns null, not an empty list, when there is no config or no endpoint.
                    // Callers must handle null.
                    endpointUrLs = section.Client.Endpoints.OfType<ChannelEndpointElement>().Select(endpoint => endpoint.Address).ToList();
                }
            }

            return endpointUrLs;
        }

        /// <summary>
        /// Look up for given Uid to get the key of the current machine.
        /// </summary>
        /// <param name="workstationUid"></param>
        /// <returns></returns>
        public string FindWorkstationKeyByUid(string workstationUid)
        {
            return _dataManager.FindWorkstationKeyByUid(workstationUid, WorkstationList);
        }

        public string FindWorkstationValueByName(string workstationName)
        {
            return _dataManager.FindWorkstationValueByName(workstationName, WorkstationList);
        }

        private CertificateInfo FindCertificateByUid(string certificateUid)
        {
            return CertificateInfoReader.ReadCertificateByUid(certificateUid, CertificateList);
        }

        private CertificateInfo FindCertificateByWildcard()
        {
            if (string.IsNullOrEmpty(ServerEndPoint))
            {
                return null;
            }

            // Only keys starting with "*." count as wildcards. "*.dev.local" becomes the pattern
            // "^.*dev\.local$" and matches "srv1.dev.local". The first match in dictionary order
            // wins.
            return ServerEndPointList.Keys.ToList().Where(k => k.StartsWith(Wildcard))

                // Convert wildcard to regular expression pattern
                .Select(key => new { key, pattern = @"^.*" + Regex.Escape(key.Replace(Wildcard, string.Empty)) + @"$" })

                // Match target against wildcard patterns
                .Select(c => new { c, match = Regex.Match(ServerEndPoint, c.pattern) })

                // Find all matching wildcard patterns
                .Where(c => c.match.Success)

                // Get hold of the appropriate certificate by certificate UID
                .Select(c => FindCertificateByUid(ServerEndPointList[c.c.key].CertificateUid))

                // Return only the first successful matching wildcard
                .FirstOrDefault();
        }

        private CertificateInfo FindDevelopmentCertificate()
        {
            CertificateInfo selectedCertificate = null;
            // Null when the server list has no "localhost" key or its certificate UID is not in
            // the certificate list.
            if (ServerEndPointList.ContainsKey(Localhost))
            {
                selectedCertificate = FindCertificateByUid(ServerEndPointList[Localhost].CertificateUid);
            }
            return selectedCertificate;
        }

        /// <summary>
        /// Changes are made on the Configuration object and reach the disk only through Save at the
        /// end of the try block.
        /// </summary>
        private void Update(Configuration config, bool updateAllSettingsInsteadOfJustWorkstationId=true)
        {
            try
            {
                // The certificate is always taken from the "localhost" server entry, whatever
                // ServerEndPoint is selected.
                var selectedCertificate = FindDevelopmentCertificate();

                // --- configuration update of the shell
                PharmacySetupClientConfigLoggerHelper.Info(string.Format("Update configuration for {0}", config.FilePath), GetType());

                if (selectedCertificate == null)
                {
                    // This exception is caught below and only logged. The file is then neither
                    // saved nor backed up. Every configuration therefore depends on a "localhost"
                    // entry in the server list having a matching certificate.
                    throw new Exception("No corresponding certificate found.");
                }

                // - custom settings
                if (config.AppSettings != null)
                {
                    // - workstation UID
                    UpdateSetting(config, WorkstationUidSettingName, WorkstationUid);

                    // - credential token
                    UpdateSetting(config, CredentialTokenSettingName, CredentialToken);

                    // Identify the signing principle of the WCF certificate
                    UpdateSetting(config, IssuerIdentitySettingName, selectedCertificate.Issuer);

                    // update client auto-update enabled/schedule
                    UpdateSetting(config, AutoUpdateActiveSettingName, AutoUpdateActive.ToString());
                    UpdateSetting(config, AutoUpdateScheduleSettingName, AutoUpdateSchedule.ToString(ScheduleFormat));

                    // This throws when the section exists but has no AuthenticationDomainName
                    // setting. Update catches it and skips saving this file.
                    UpdateSetting(config, ApplicationSettingSection, PharmacyShellSettingsSection, AuthenticationDomainSettingName, AuthenticationDomain);
                    UpdateSetting(config, RunAsConsoleSettingName, RunAsConsole.ToString());

                    // Every caller shown uses the default, so URI rewriting always runs. Passing
                    // false limits the update to the plain settings above.
                    if (updateAllSettingsInsteadOfJustWorkstationId)
                    {
                        // - URI fragments: http or https is configured by us
                        foreach (var key in config.AppSettings.Settings.AllKeys)
                        {
                            Uri uri;
                            if (Uri.TryCreate(config.AppSettings.Settings[key].Value, UriKind.Absolute, out uri))
                            {
                                if (key.Equals(PharmacyServiceNotificationName, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    config.AppSettings.Settings[key].Value = Update(uri, secured: IsSecured).ToString();
                                }
                                else if (key.Equals(PharmacySessionServiceNotificationName, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    config.AppSettings.Settings[key].Value = Update(uri, secured: IsSecured).ToString();
                                }
                                else if (key.Equals("DirectoryDownload", StringComparison.InvariantCultureIgnoreCase))
                                {
                                    config.AppSettings.Settings[key].Value = Update(uri, secured: IsSecured).ToString();
                                }
                                else if (key.Equals("ViewReportUrl", StringComparison.InvariantCultureIgnoreCase) ||
                                key.Equals("DownloadReportUrl", StringComparison.InvariantCultureIgnoreCase))
                                {
                                    config.AppSettings.Settings[key].Value = Update(uri, null, "ReportingViewer", secured: IsSecured).ToString();
                                }
                                else
                                {
                                    // Any other appSettings value that parses as an absolute URI
                                    // aborts the whole update of this file, and nothing is saved.
                                    // A new URI-valued setting needs its own branch here.
                                    throw new Exception(string.Format("Unsupported application appSettings URI conversion: {0}", key));
                                }
                            }
                        }

                        // NcsiUrl lives in a separate client settings section, not in appSettings,
                        // so the appSettings loop above does not reach it.
                        var proxyNcsiUrl = config.GetSection("applicationSettings/Infrastructure.Proxy.Properties.Settings") as ClientSettingsSection;
                        if (proxyNcsiUrl != null)
                        {
                            Uri ncsiUri;
                            var settingElement = proxyNcsiUrl.Settings.Get("NcsiUrl");
                            if (settingElement != null && Uri.TryCreate(settingElement.Value.ValueXml.InnerText, UriKind.Absolute, out ncsiUri))
                            {
                                // The element is removed, changed and re-added so the section
                                // records the change and Save writes it. Changing the XML in place
                                // alone may not be persisted.
                                proxyNcsiUrl.Settings.Remove(settingElement);
                                settingElement.Value.ValueXml.InnerText = Update(ncsiUri, secured: IsSecured).ToString();
                                proxyNcsiUrl.Settings.Add(settingElement);
                            }
                        }

                        // - URI fragments
                        var section = config.GetSectionGroup(ApplicationSettingSection) as ApplicationSettingsGroup;
                        if (section != null && section.Sections.Count > 0)
                        {
                            foreach (ClientSettingsSection settingsSection in section.Sections.OfType<ClientSettingsSection>())
                            {
                                var workflowDebugModeSetting = settingsSection.Settings.Get("WorkflowDebugMode");
                                if (workflowDebugModeSetting != null)
                                {
                                    // Only a value with exactly one child node is rewritten. That
                                    // node's text is set to "False", so workflow debugging is
                                    // switched off in every settings section that has this
                                    // setting.
                                    if (workflowDebugModeSetting.Value != null && (workflowDebugModeSetting.Value.ValueXml != null && workflowDebugModeSetting.Value.ValueXml.ChildNodes != null && workflowDebugModeSetting.Value.ValueXml.ChildNodes.Count == 1))
                                    {
                                        workflowDebugModeSetting.Value.ValueXml.ChildNodes[0].Value = false.ToString();
                                        // Re-adding the modified element marks it as changed so
                                        // Save writes the new value.
                                        settingsSection.Settings.Add(workflowDebugModeSetting);
                                    }
                                }
                            }
                        }
                    }
                }

                // --- SplunkConfiguration
                var splunkSection = config.GetSection("splunkConfiguration");
                if (splunkSection != null)
                {
                    // Only Index and Url are written. Empty values replace whatever the file held.
                    var splunkConfig = new SplunkConfiguration
                    {
                        Index = SplunkIndex,
                        Url = SplunkUrl
                    };
                    var splunkSectionExtension = new SplunkConfigurationSection();
                    var splunkSectionPropertyNameIndex = splunkSectionExtension.GetConfigurationPropertyName(x => x.Index);
                    var splunkSectionPropertyNameUrl = splunkSectionExtension.GetConfigurationPropertyName(x => x.Url);
                    // Missing properties are skipped, so a section without index or url attributes
                    // is left partly unchanged.
                    if(splunkSection.ElementInformation.Properties[splunkSectionPropertyNameIndex] != null)
                    {
                        splunkSection.ElementInformation.Properties[splunkSectionPropertyNameIndex].Value = splunkConfig.Index;
                    }
                    if(splunkSection.ElementInformation.Properties[splunkSectionPropertyNameUrl] != null)
                    {
                        splunkSection.ElementInformation.Properties[splunkSectionPropertyNameUrl].Value = splunkConfig.Url;
                    }
                }

                // - WCF
                var serviceModelSectionGroup = ServiceModelSectionGroup.GetSectionGroup(config);
                if (serviceModelSectionGroup != null)
                {
                    if ((serviceModelSectionGroup.Client != null && (
                        serviceModelSectionGroup.Client.Endpoints != null && serviceModelSectionGroup.Client.Endpoints.Count > 0)))
                    {
                        foreach (ChannelEndpointElement endpoint
                            in serviceModelSectionGroup.Client.Endpoints.OfType<ChannelEndpointElement>())
                        {
                            // The fax endpoint keeps its own host, scheme, binding and identity,
                            // because the loop continues before every rewrite below.
                            if (endpoint.Name == ConcordFaxInboundBindingName)
                            {
                                // do not change the fax endpoint
                                continue;
                            }

                            if (endpoint.Name == DiagnosticHttpBindingName)
                            {
                                if (IsDiagnostic)
                                {
                                    // Only the host changes, so the diagnostic endpoint keeps its
                                    // own scheme and port regardless of IsSecured. When
                                    // IsDiagnostic is false the address is left untouched.
                                    endpoint.Address = new UriBuilder(endpoint.Address) { Host = DiagnosticServer }.Uri;
                                }
                            }
                            else
                            {
                                // - update endpoint URI
                                endpoint.Address = UpdateEndpoint(endpoint.Address, IsSecured);
                            }

                            // - update endpoint binding
                            if (endpoint.Contract == IwsTrustDataContract)
                            {
                                // The trust endpoint's binding name must match a binding defined
                                // in the same file. The secured and unsecured modes each point to
                                // a different binding.
                                endpoint.Binding = IsSecured ? SslOffloadBinding : HttpBinding;
                            }

                            // - update certificate identity
                            if (endpoint.Identity != null && endpoint.Identity.Certificate != null &&
                                !string.IsNullOrEmpty(endpoint.Identity.Certificate.EncodedValue))
                            {
                                // The identity is replaced only when one is already encoded, so
                                // endpoints without a certificate identity do not gain one.
                                endpoint.Identity.Certificate.EncodedValue = selectedCertificate.Key;
                            }
                        }
                    }

                    // - Bindings
                    if (serviceModelSectionGroup.Bindings != null)
                    {
                        foreach (BindingCollectionElement binding in serviceModelSectionGroup.Bindings.BindingCollections)
                        {
                            var customBinding = binding as CustomBindingCollectionElement;
                            if (customBinding != null)
                            {
                                foreach (var customBindingElement in customBinding.Bindings.OfType<CustomBindingElement>())
                                {
                                    // Walks the elements backwards because a replaced transport is
                                    // removed and its successor is appended at the end. Counting
                                    // down means the appended element is never visited again in
                                    // this pass.
                                    for (var index = customBindingElement.Count - 1; index >= 0; index--)
                                    {
                                        var httpTransportElement = customBindingElement.ElementAtOrDefault(index) as HttpTransportElement;
                                        if (httpTransportElement != null)
                                        {
                                            HttpTransportElement httpTransport = null;
                                            // A plain HTTP transport is upgraded to HTTPS only
                                            // when secured. An HTTPS transport is downgraded only
                                            // when not secured. In every other case httpTransport
                                            // stays null and the binding is left as is.
                                            if (!(httpTransportElement is HttpsTransportElement))
                                            {
                                                if (!IsSecured)
                                                {
                                                    continue;
                                                }

                                                // Only MaxBufferSize, MaxReceivedMessageSize and
                                                // TransferMode are carried over to the new
                                                // transport. Any other attribute set on the old
                                                // element falls back to its default.
                                                httpTransport = new HttpsTransportElement()
                                                {
                                                    MaxBufferSize = httpTransportElement.MaxBufferSize,
                                                    MaxReceivedMessageSize = httpTransportElement.MaxReceivedMessageSize,
                                                    TransferMode = httpTransportElement.TransferMode
                                                };
                                            }
                                            else if (!IsSecured)
                                            {
                                                httpTransport = new HttpTransportElement()
                                                {
                                                    MaxBufferSize = httpTransportElement.MaxBufferSize,
                                                    MaxReceivedMessageSize = httpTransportElement.MaxReceivedMessageSize,
                                                    TransferMode = httpTransportElement.TransferMode
                                                };
                                            }

                                            if (httpTransport != null)
                                            {
                                                // The new transport goes to the end of the binding
                                                // element list. WCF expects the transport as the
                                                // last binding element, so appending keeps that
                                                // order.
                                                customBindingElement.Remove(httpTransportElement);
                                                customBindingElement.Add(httpTransport);
                                            }
                                        }
                                    }
                                }
                            }

                            var basicHttpBindingCollectionElement = binding as BasicHttpBindingCollectionElement;
                            if (basicHttpBindingCollectionElement != null)
                            {
                                foreach (var e in basicHttpBindingCollectionElement.Bindings.OfType<BasicHttpBindingElement>().Where(e => e.Security != null))
                                {
                                    // Transport client credentials are cleared for both modes. The
                                    // mode alone decides between HTTPS and plain HTTP.
                                    e.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
                                    e.Security.Mode = IsSecured ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None;
                                }
                            }

                            var wS2007HttpBindingCollectionElement = binding as WS2007HttpBindingCollectionElement;
                            if (wS2007HttpBindingCollectionElement != null)
                            {
                                foreach (var e in wS2007HttpBindingCollectionElement.Bindings.OfType<WS2007HttpBindingElement>().Where(e => e.Security != null && e.Security.Transport != null))
                                {
                                    if (IsSecured)
                                    {
                                        e.Security.Mode = SecurityMode.TransportWithMessageCredential;
                                        e.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
                                    }
                                    else
                                    {
                                        // Without transport security, protection moves to message
                                        // level with Windows credentials on the transport.
                                        e.Security.Mode = SecurityMode.Message;
                                        e.Security.Transport.ClientCredentialType = HttpClientCredentialType.Windows;
                                    }
                                }
                            }
                        }
                    }
                }

                // Saved first so the backup copy reflects the values just written.
                config.Save();
                // The backup is what the Read* methods read first on the next run, so it becomes
                // the source of the "previous" values.
                BackupHelper.BackupConfiguration(config);
            }
            catch (Exception e)
            {
                PharmacySetupClientConfigLoggerHelper.Error(string.Format("Update failure: {0}", e.Message), GetType());
            }
        }

        /// <summary>
        /// get the splunk config
        /// </summary>
        private SplunkConfiguration ReadSplunkConfig(
            Configuration config
            )
        {
            var splunkSection = config.GetSection("splunkConfiguration");
            var splunkConfig = new SplunkConfiguration();
            if(splunkSection != null)
            {
                var splunkSectionExtension = new SplunkConfigurationSection();
                var splunkSectionPropertyNameIndex = splunkSectionExtension.GetConfigurationPropertyName(x => x.Index);
                var splunkSectionPropertyNameUrl = splunkSectionExtension.GetConfigurationPropertyName(x => x.Url);
                if(splunkSection.ElementInformation.Properties[splunkSectionPropertyNameIndex] != null)
                {
                    // ToString throws when the property has no value, and that exception is not
                    // caught here.
                    splunkConfig.Index = splunkSection.ElementInformation.Properties[splunkSectionPropertyNameIndex].Value.ToString();
                }
                if(splunkSection.ElementInformation.Properties[splunkSectionPropertyNameUrl] != null)
                {
                    splunkConfig.Url = splunkSection.ElementInformation.Properties[splunkSectionPropertyNameUrl].Value.ToString();
                }
            }

            return splunkConfig;
        }

        /// <summary>
        /// get the splunk config
        /// </summary>
        private SplunkConfiguration ReadSplunkConfig(XDocument document)
        {
            var splunkConfig = new SplunkConfiguration();
            if(document == null)
            {
                return splunkConfig;
            }

            var splunkConfigurationNode = document.Descendants("splunkConfiguration");
            if(splunkConfigurationNode == null || !splunkConfigurationNode.Any())
            {
                return splunkConfig;
            }

            var splunkSectionExtension = new SplunkConfigurationSection();
            var splunkSectionPropertyNameIndex = splunkSectionExtension.GetConfigurationPropertyName(x => x.Index);
            var splunkSectionPropertyNameUrl = splunkSectionExtension.GetConfigurationPropertyName(x => x.Url);
            var index = splunkConfigurationNode.First().Attribute(XName.Get(splunkSectionPropertyNameIndex));
            if(index != null && index.Value != null)
            {
                splunkConfig.Index = index.Value;
            }
            var url = splunkConfigurationNode.First().Attribute(XName.Get(splunkSectionPropertyNameUrl));
            if(url != null && url.Value != null)
            {
                splunkConfig.Url = url.Value;
            }

            return splunkConfig;
        }

        /// <summary>
        /// Read a setting value from a configuration element with a given name using GetAppSetting.
        /// Not for user level settings.
        /// </summary>
        /// <param name="config">Configuration to read the setting from.</param>
        /// <param name="settingName">Name of the setting item in the application settings of the configuration to read.</param>
        /// <returns>The value indicated by the settingName, NULL or empty string if not found.</returns>
        private string ReadSetting(Configuration config, string settingName)
        {
            string value = null;

            if (config != null)
            {
                if (config.AppSettings != null && config.AppSettings.Settings.AllKeys.Contains(settingName))
                {
                    value = config.AppSettings.Settings[settingName].Value;
                }
            }

            return value;
        }

        private void UpdateSetting(Configuration config, string settingName, string value)
        {
            // Only existing keys are updated. A setting missing from a file is never added, so
            // each file only gets the settings it already declares.
            if (config.AppSettings.Settings.AllKeys.Contains(settingName))
            {
                config.AppSettings.Settings[settingName].Value = value;
            }
        }

        /// <summary>
        /// Read a setting value from a configuration element with a given name using GetAppSetting.
        /// For user level settings.
        /// </summary>
        /// <param name="config">Configuration to read the setting from.</param>
        /// <param name="sectionGroup">Name of the section group</param>
        /// <param name="section">Name of the section in the section group</param>
        /// <param name="settingName">Name of the setting item in the application settings of the configuration to read.</param>
        /// <returns>The value indicated by the settingName, NULL or empty string if not found.</returns>
        private string ReadSetting(Configuration config, string sectionGroup, string section, string settingName)
        {
            string value = null;

            if (config == null)
            {
                return null;
            }

            var applicationSettings = config.GetSectionGroup(sectionGroup);
            if (applicationSettings == null)
            {
                return null;
            }

            var settings = applicationSettings.Sections[section] as ClientSettingsSection;
            if (settings == null)
            {
                return null;
            }

            var settingElement = settings.Settings.Get(settingName);
            if (settingElement != null)
            {
                // The inner text of the value element is returned, so an empty value element gives
                // an empty string, not null.
                value = settingElement.Value.ValueXml.InnerText;
            }

            return value;
        }

        /// <summary>
        /// Update a setting value from a configuration element with a given name using GetAppSetting.
        /// For user level settings.
        /// </summary>
        /// <param name="config">Configuration to read the setting from.</param>
        /// <param name="sectionGroup">Name of the section group</param>
        /// <param name="section">Name of the section in the section group</param>
        /// <param name="settingName">Name of the setting item in the application settings of the configuration to read.</param>
        /// <param name="value">The new value</param>
        private void UpdateSetting(Configuration config, string sectionGroup, string section, string settingName, string value)
        {
            var applicationSettings = config.GetSectionGroup(sectionGroup);
            if (applicationSettings != null)
            {
                var settings = applicationSettings.Sections[section] as ClientSettingsSection;
                if (settings != null)
                {
                    var settingElement = settings.Settings.Get(settingName);
                    // Throws when the section has no such setting. The caller's try block then
                    // aborts the save.
                    settingElement.Value.ValueXml.InnerText = value;
                }
            }
        }

        /// <summary>
        /// Read setting value from configuration.
        /// </summary>
        /// <param name="document">Document to read from.</param>
        /// <param name="key">Key of the appSetting element.</param>
        /// <returns>The value of the app setting, NULL or empty string when not available.</returns>
        private string ReadConfigAppSetting(XDocument document, string key)
        {
            if (document == null)
            {
                return string.Empty;
            }

            var appSettings = document.Descendants("appSettings").FirstOrDefault();
            if (appSettings != null)
            {
                // Only the first appSettings element is searched, and the first matching key wins.
                foreach (var element in appSettings.Descendants("add"))
                {
                    var attribute = element.Attribute(XName.Get("key"));
                    if (attribute != null && attribute.Value == key)
                    {
                        var valueAttribute = element.Attribute(XName.Get("value"));
                        if (valueAttribute != null)
                        {
                            return valueAttribute.Value;
                        }
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Read setting value from configuration.
        /// </summary>
        /// <param name="document">Document to read from.</param>
        /// <param name="name">Name of the endpoint.</param>
        /// <returns>The host name of the endpoint, NULL or empty string when not available.</returns>
        private string ReadConfigEndPointHost(XDocument document, string name)
        {
            if (document == null)
            {
                return string.Empty;
            }

            var clientSection = document.Descendants("endpoint");
            foreach (var element in clientSection)
            {
                var attribute = element.Attribute(XName.Get("name"));
                if (attribute != null && attribute.Value == name)
                {
                    var addressElement = element.Attribute(XName.Get("address"));
                    if (addressElement != null)
                    {
                        // Throws UriFormatException when the address is relative or invalid.
                        // Initialize does not catch it.
                        var uri = new Uri(addressElement.Value);
                        return uri.Host;
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Read the previous workstation UID from the shell configuration.
        /// </summary>
        /// <returns></returns>
        private string ReadPreviousWorkstationUid()
        {
            if (_configShellBackup == null)
            {
                return ReadSetting(_configShell.Value, WorkstationUidSettingName);
            }
            // The backup takes precedence over the live shell config.
            return ReadConfigAppSetting(_configShellBackup, WorkstationUidSettingName);
        }

        /// <summary>
        /// Read the previous credential token from the printing agent service configuration.
        /// </summary>
        /// <returns></returns>
        private string ReadPreviousCredentialToken()
        {
            // The token comes from the printing agent config, which stands for all agents because
            // they are written with the same value.
            if (_configPrintingAgentSvcBackup == null)
            {
                return ReadSetting(_configPrintingSvc.Value, CredentialTokenSettingName);
            }

            return ReadConfigAppSetting(_configPrintingAgentSvcBackup, CredentialTokenSettingName);
        }

        /// <summary>
        /// Read the previous diagnostic server from the configuration.
        /// </summary>
        /// <returns></returns>
        private string ReadPreviousDiagnosticServer()
        {
            if (_configShellBackup == null)
            {
                var element = GetChannelEndpointElement(_configShell.Value, ServiceModelClientSection,
                    DiagnosticHttpBindingName);

                if (element == null || element.Address == null)
                {
                    return string.Empty;
                }
                return element.Address.Host;
            }
            return ReadConfigEndPointHost(_configShellBackup, DiagnosticHttpBindingName);
        }

        /// <summary>
        /// Read the previous splunk config from the configuration.
        /// </summary>
        /// <returns></returns>
        private SplunkConfiguration ReadPreviousSplunkConfig()
        {
            if (_configShellBackup == null)
            {
                return ReadSplunkConfig(_configShell.Value);
            }

            return ReadSplunkConfig(_configShellBackup);
        }

        /// <summary>
        /// Read the previous authentication domain from the configuration.
        /// </summary>
        /// <returns></returns>
        private string ReadPreviousAuthenticationDomain()
        {
            if (_configShellBackup == null)
            {
                return ReadSetting(_configShell.Value, ApplicationSettingSection, PharmacyShellSettingsSection,
                    AuthenticationDomainSettingName);
            }
            // - Settings
            var applicationSettings = _configShellBackup.Descendants(ApplicationSettingSection).FirstOrDefault();
            if (applicationSettings != null)
            {
                foreach (var element in applicationSettings.Descendants("setting"))
                {
                    var attribute = element.Attribute(XName.Get("name"));
                    if (attribute != null && attribute.Value == AuthenticationDomainSettingName)
                    {
                        var valueAttribute = element.Elements(XName.Get("value")).FirstOrDefault();
                        if (valueAttribute != null)
                        {
                            return valueAttribute.Value;
                        }
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Read the previous server endpoint.
        /// </summary>
        private string ReadPreviousServerEndPoint()
        {
            // The previous server is the host of the version control endpoint. Without a backup
            // this returns empty, so Initialize falls back to the first listed server.
            return _configShellBackup == null
                ? string.Empty
                : ReadConfigEndPointHost(_configShellBackup, VersionHttpBindingName);
        }
        /// <summary>
        /// Read the previous secured flag.
        /// </summary>
        /// <returns></returns>
        private bool? ReadPreviousIsSecured()
        {
            // Without a backup this returns null and the constructor default of true stays. With a
            // backup, a missing NotificationServer setting reads as empty and therefore as
            // unsecured.
            return _configShellBackup == null
                ? (bool?)null
                : ReadConfigAppSetting(_configShellBackup, PharmacyServiceNotificationName)
                    .StartsWith("https://", StringComparison.InvariantCultureIgnoreCase);
        }


        /// <summary>
        /// Read the previous RunAsConsole setting
        /// </summary>
        private bool ReadPreviousRunAsConsole()
        {
            bool value;
            string valueString = string.Empty;
            if (_configPrintingAgentSvcBackup == null)
            {
                valueString = ReadSetting(_configPrintingSvc.Value, RunAsConsoleSettingName);
            }
            else
            {
                valueString = ReadConfigAppSetting(_configPrintingAgentSvcBackup, RunAsConsoleSettingName);
            }

            if (!bool.TryParse(valueString, out value))
            {
                // Missing or unparsable values mean service mode.
                value = false;
            }
            return value;
        }

        /// <summary>
        /// Read the previous AutoUpdateActive setting
        /// </summary>
        private bool ReadPreviousAutoUpdateActive()
        {
            bool value;
            string valueString = string.Empty;
            if (_configLauncherSvcBackup == null)
            {
                valueString = ReadSetting(_configLauncherSvc.Value, AutoUpdateActiveSettingName);
            }
            else
            {
                valueString = ReadConfigAppSetting(_configLauncherSvcBackup, AutoUpdateActiveSettingName);
            }

            if (!bool.TryParse(valueString, out value))
            {
                // Missing or unparsable values enable auto update.
                value = true;
            }

            return value;
        }

        /// <summary>
        /// Read the previous AutoUpdateSchedule setting
        /// </summary>
        private DateTime ReadPreviousAutoUpdateSchedule()
        {
            DateTime value;

            string valueString = string.Empty;
            if (_configLauncherSvcBackup == null)
            {
               valueString = ReadSetting(_configLauncherSvc.Value, AutoUpdateScheduleSettingName);
            }
            else
            {
                valueString = ReadConfigAppSetting(_configLauncherSvcBackup, AutoUpdateScheduleSettingName);
            }

            if (String.IsNullOrEmpty(valueString))
            {
                value = _defaultSchedule;
            }
            else
            {
                try
                {
                    // Parsed with the current culture. Only the time of day matters, and the date
                    // part is today.
                    value = DateTime.ParseExact(valueString, ScheduleFormat, null, System.Globalization.DateTimeStyles.AssumeLocal);
                }
                catch (Exception)
                {
                    value = _defaultSchedule;
                }
            }

            return value;
        }

        /// <summary>
        /// Get the is diagnostic flag.
        /// </summary>
        /// <returns></returns>
        private bool GetIsDiagnostic()
        {
            if (_configShellBackup == null)
            {
                var element = GetChannelEndpointElement(_configShell.Value, ServiceModelClientSection,
                    DiagnosticHttpBindingName);
                if (element == null)
                {
                    return false;
                }

                // A null Address would throw here rather than return false.
                return !string.IsNullOrEmpty(element.Address.ToString());
            }

            // The endpoint counts as available when its host in the backup is non-empty.
            return !string.IsNullOrEmpty(ReadConfigEndPointHost(_configShellBackup, DiagnosticHttpBindingName));
        }

        private ChannelEndpointElement GetChannelEndpointElement(Configuration config, string section, string endpointName)
        {
            if (config == null)
            {
                return null;
            }

            // The direct cast throws when the section exists but is not a ClientSection.
            var clientSection = (ClientSection)config.GetSection(section);
            if (clientSection == null)
            {
                return null;
            }

            return clientSection.Endpoints.Cast<ChannelEndpointElement>().Where(endpoint => endpoint.Name == endpointName).FirstOrDefault();
        }

        /// <summary>
        /// Update URI.
        /// </summary>
        private Uri Update(Uri uri, int? port = null, string rootPath = null, bool secured = true)
        {
            // The host is always replaced by ServerEndPoint. Path, query and user info are kept
            // from the original URI.
            var updatedUri = new UriBuilder(uri) { Host = ServerEndPoint };
            if (secured)
            {
                updatedUri.Scheme = "https";
                // The port is always reset to the scheme default, so a custom port in the original
                // address is dropped unless the caller passes port.
                updatedUri.Port = 443;
            }
            else
            {
                updatedUri.Scheme = "http";
                updatedUri.Port = 80;
            }

            if (port != null)
            {
                updatedUri.Port = port.Value;
            }

            if (rootPath != null && uri.Segments.Length > 0)
            {
                // Rebuilds the path with rootPath as the second segment. With more than two
                // segments the first two are dropped and the rest kept: "/App/Report/View.aspx"
                // has the segments "/", "App/", "Report/", "View.aspx", so "/" + "ReportingViewer"
                // + "Report/View.aspx" is kept. With two or fewer segments only segment 1 is kept,
                // so "/View.aspx" becomes "/" + "ReportingViewer" + "View.aspx". A URI with
                // exactly one segment ("/") would make ArraySegment throw, because offset 1 and
                // count 1 exceed the array.
                var range = uri.Segments.Length > 2 ? new ArraySegment<string>(uri.Segments, 2, uri.Segments.Length - 2) : new ArraySegment<string>(uri.Segments, 1, 1);
                updatedUri.Path = Path.Combine(uri.Segments[0], rootPath, Path.Combine(uri.Segments.Skip(range.Offset).Take(range.Count).ToArray()));
            }

            return updatedUri.Uri;
        }

        /// <summary>
        /// Update the endpoint (wcf address)
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="secured"></param>
        /// <returns></returns>
        private Uri UpdateEndpoint(Uri uri, bool secured)
        {
            return Update(uri, secured: secured);
        }

        /// <summary>
        /// Kills all running instances of a given process.
        /// </summary>
        /// <param name="applicationName">Name of the application EXE to kill.</param>
        private void KillInstances(string applicationName)
        {
            try
            {
                PharmacySetupClientConfigLoggerHelper.Info(string.Format("Kill all available instance (if any): {0}", applicationName), GetType());
                var existingProcess = Process.GetProcessesByName(applicationName);
                if (existingProcess.Length > 0)
                {
                    PharmacySetupClientConfigLoggerHelper.Info(string.Format("Found {0} instance(s) of application {1}", existingProcess.Length, applicationName), GetType());
                }

                foreach (var process in existingProcess)
                {
                    try
                    {
                        PharmacySetupClientConfigLoggerHelper.Info(string.Format("Kill process: {0}", process.ProcessName), GetType());
                        // Each kill is tried separately, so one failure does not stop the others.
                        // Kill returns without waiting for the process to exit.
                        process.Kill();
                    }
                    catch (Exception e)
                    {
                        PharmacySetupClientConfigLoggerHelper.Error(string.Format("Failed to kill process: {0}", e), GetType());
                    }
                }
            }
            catch (Exception e)
            {
                PharmacySetupClientConfigLoggerHelper.Error(string.Format("Failed to get process info: {0}", e), GetType());
            }
        }

        #endregion Class methods
    }
}
