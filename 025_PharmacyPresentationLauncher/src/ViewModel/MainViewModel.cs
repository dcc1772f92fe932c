/*
 * Drives a launcher window that asks a server for this workstation's version and host data, brings
 * the local install in line with it, and then starts the main shell or exits. GetServerInfo starts
 * a chain of asynchronous callbacks, and each callback picks the next step. One path runs from
 * GetServerInfoCallback through the setup download, DownloadCallback and UpdateCallback. The other
 * runs through the manifest check, DownloadManifestCallback, CheckDownloadContent and
 * DownloadContentCallback, and ends in PostProcessing. Steps that need administrator rights
 * relaunch the executable elevated and shut this instance down, and every failure goes through
 * HandleException.
 */
using GalaSoft.MvvmLight;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Splunk;
using Pharmacy.Presentation.Launcher.Controller;
using Pharmacy.Presentation.Launcher.Helper;
using Pharmacy.Presentation.Launcher.Manager;
using Pharmacy.Presentation.Launcher.Model;
using Pharmacy.Presentation.Launcher.Resources;
using Pharmacy.Presentation.Launcher.Service;
using Pharmacy.Presentation.Launcher.Views;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Principal;
using System.ServiceProcess;
using System.Threading.Tasks;
using System.Windows;
using System.Xml;
using System.Xml.Linq;

namespace Pharmacy.Presentation.Launcher.ViewModel
{
    /// <summary>
    /// Keeps per-run state shared by the callbacks: the current reported step, the application
    /// directory and the three content lists, which only grow during a run.
    /// </summary>
    public class MainViewModel : ViewModelBase
    {
        /// <summary>
        /// Receives step and state pairs through AssystNotesPost; it is created in the constructor
        /// with fixed category strings.
        /// </summary>
        private readonly AssystNotesLogger _assystNotesLogger;
        private readonly IDownloadController _downloadController;
        private readonly IUpdateController _updateController;
        /// <summary>
        /// These names are passed to RaisePropertyChanged and must match the property names
        /// exactly, or bound controls will not refresh.
        /// </summary>
        public const string RemoteVersionPropertyName = "RemoteVersion";
        public const string LocalVersionPropertyName = "LocalVersion";
        public const string ProgressMessagePropertyName = "ProgressMessage";
        public const string StatusPropertyName = "Status";
        public const string ErrorMessagePropertyName = "ErrorMessage";

        /// <summary>
        /// Windows service names that are stopped before downloaded archives are extracted and
        /// started again afterwards, each call with a 5000 ms timeout.
        /// </summary>
        public const string PrintingAgentSvcName = "JALSAVANCyvivexPrintingAgent";
        public const string DispenserAgentSvcName = "JALSAVANCyvivexDispenserAgent";
        public const string ScannerAgentSvcName = "JALSAVANCyvivexScannerAgent";
        public const string FaxAgentSvcName = "JALSAVANCyvivexFaxAgent";

        /// <summary>
        /// The process name of each of these, without ".exe", is given to KillInstances after the
        /// stop calls, so any instance still running is ended before extraction.
        /// </summary>
        public const string PrintingAgentApplicationFileName = "Pharmacy.PrintingAgent.exe";
        public const string DispenserAgentApplicationFileName = "Pharmacy.DispenserAgent.exe";
        public const string ScannerAgentApplicationFileName = "Pharmacy.ScannerAgent.exe";
        public const string FaxAgentApplicationFileName = "Pharmacy.FaxAgent.exe";

        private readonly IServerInfoService _serverInfoService;
        /// <summary>
        /// Read once in the constructor from the WorkstationUid setting of the shell config and
        /// sent with the server info request.
        /// </summary>
        private readonly Guid _workstationUniqueId;

        /// <summary>
        /// Format strings that take the step and state and, for failures, the exception message.
        /// </summary>
        private const string FailedPostMessage = "Can't POST installation step {0} state {1} to AssystNotes: {2}";
        private const string SuccessPostMessage = "Success POST installation step {0} state {1} to AssystNotes";

        /// <summary>
        /// Holds the step last marked in progress. It stays null until the setup download starts,
        /// so errors before then post nothing.
        /// </summary>
        private AssystNotesLogger.CyvivexDeploymentAssystNotesStep? _currentAssystNotesStep;

        /// <summary>
        /// Joins the outer message and the first inner message on two lines, logs the text and
        /// shows it through ErrorMessage. It then marks the current step as failed and, in
        /// auto-update mode, shuts down with exit code -1.
        /// </summary>
        private void HandleException(Exception exception)
        {
            string errorMessage = exception.Message;

            if (exception.InnerException != null)
            {
                errorMessage += Environment.NewLine + exception.InnerException.Message;
            }

            LauncherLoggerHelper.Error(errorMessage, typeof(MainViewModel));
            ErrorMessage = errorMessage;

            if (_currentAssystNotesStep.HasValue)
            {
                // AssystNotesPost catches everything itself, so this post cannot throw back into
                // HandleException.
                AssystNotesPost(_currentAssystNotesStep.Value, AssystNotesLogger.CyvivexDeploymentAssystNotesState.Failed);
            }

            if (ParametersManager.IsAutoUpdate)
            {
                Application.Current.Shutdown(-1);
            }
        }

        /// <summary>
        /// Any difference counts as out of date, not only an older local version. A local "N/A"
        /// returns true, and so do remote "2.1" against local "2.0" and remote "1.9" against "2.0".
        /// Equal strings, ignoring case, return false, and so does a null item.
        /// </summary>
        private bool IsVersionOutOfDate(VersionInfo item)
        {
            if (item == null)
            {
                return false;
            }

            if (string.Compare(item.LocalVersion, "N/A", StringComparison.OrdinalIgnoreCase) == 0 ||
                string.Compare(item.RemoteVersion, item.LocalVersion, StringComparison.OrdinalIgnoreCase) != 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Starts the shell with baseDirectory as its working directory and ends the launcher with
        /// exit code 0 once the start call returns. If the start throws, HandleException reports it
        /// and the launcher exits only in auto-update mode.
        /// </summary>
        private void LaunchShell(string baseDirectory, string filePath)
        {
            try
            {
                LauncherLoggerHelper.Info(string.Format("Launching application: {0}", Path.Combine(baseDirectory, filePath)), typeof(MainViewModel));

                var process = Process.Start(new ProcessStartInfo
                {
                    FileName = filePath,
                    WorkingDirectory = baseDirectory
                });

                // Process.Start can return null when no new process handle is produced. Only the
                // handle is released here; the started shell keeps running.
                if (process != null)
                {
                    process.Dispose();
                }

                Application.Current.Shutdown(0);
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }
        }

        /// <summary>
        /// Each setter returns early when the value is unchanged, so the log line and the change
        /// notification happen only on a real change.
        /// </summary>
        public string RemoteVersion
        {
            get => _remoteVersion;
            set
            {
                if (_remoteVersion == value)
                {
                    return;
                }

                LauncherLoggerHelper.Info(string.Format("Remote version: {0}", value), typeof(MainViewModel));
                _remoteVersion = value;
                RaisePropertyChanged(RemoteVersionPropertyName);
            }
        }

        public string LocalVersion
        {
            get => _localVersion;
            set
            {
                if (_localVersion == value)
                {
                    return;
                }

                LauncherLoggerHelper.Info(string.Format("Local version: {0}", value), typeof(MainViewModel));
                _localVersion = value;
                RaisePropertyChanged(LocalVersionPropertyName);
            }
        }

        public string Status
        {
            get => _status;
            set
            {
                if (_status == value)
                {
                    return;
                }

                LauncherLoggerHelper.Info(value, typeof(MainViewModel));
                _status = value;
                RaisePropertyChanged(StatusPropertyName);
            }
        }

        /// <summary>
        /// HandleException logs the same text before assigning it, so this setter does not log.
        /// </summary>
        public string ErrorMessage
        {
            get => _errorMessage;
            set
            {
                if (_errorMessage == value)
                {
                    return;
                }

                _errorMessage = value;
                RaisePropertyChanged(ErrorMessagePropertyName);
            }
        }

        public string ProgressMessage
        {
            get => _progressMessage;
            set
            {
                if (_progressMessage == value)
                {
                    return;
                }

                LauncherLoggerHelper.Info(value, typeof(MainViewModel));
                _progressMessage = value;
                RaisePropertyChanged(ProgressMessagePropertyName);
            }
        }

        /// <summary>
        /// Uses the first splunkConfiguration element anywhere in the document. A missing index or
        /// url attribute leaves that property at its default, and a document without the element
        /// returns null.
        /// </summary>
        private SplunkConfiguration ReadSplunkConfig(XDocument document)
        {
            XElement endpointElement = document.Descendants("splunkConfiguration").FirstOrDefault(); ;

            if (endpointElement != null)
            {
                var config = new SplunkConfiguration();

                var indexAttribute = endpointElement.Attribute(XName.Get("index"));
                if (indexAttribute != null)
                {
                    config.Index = indexAttribute.Value;
                }

                var urlAttribute = endpointElement.Attribute(XName.Get("url"));
                if (urlAttribute != null)
                {
                    config.Url = urlAttribute.Value;
                }

                return config;
            }

            return null;
        }

        /// <summary>
        /// Looks only inside the first appSettings element. It returns the value of the first add
        /// entry whose key matches exactly, case-sensitive, and that has a value attribute;
        /// otherwise it returns an empty string.
        /// </summary>
        private string ReadConfigAppSetting(XDocument document, string appSettingName)
        {
            XElement appSettingsElement = document.Descendants("appSettings").FirstOrDefault();

            if (appSettingsElement != null)
            {
                foreach (var setting in appSettingsElement.Descendants("add"))
                {
                    var keyAttribute = setting.Attribute(XName.Get("key"));
                    if (keyAttribute != null && keyAttribute.Value == appSettingName)
                    {
                        var valueAttribute = setting.Attribute(XName.Get("value"));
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
        /// Searches endpoint elements anywhere in the document and returns the address of the first
        /// one whose name matches exactly, or an empty string.
        /// </summary>
        private string ReadConfigEndPointAddress(XDocument document, string name)
        {
            foreach (var endpointElement in document.Descendants("endpoint"))
            {
                var nameAttribute = endpointElement.Attribute(XName.Get("name"));
                if (nameAttribute != null && nameAttribute.Value == name)
                {
                    var addressAttribute = endpointElement.Attribute(XName.Get("address"));
                    if (addressAttribute != null)
                    {
                        return addressAttribute.Value;
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns false without reading the file when the server supplies no index or no URL, so
        /// empty server values never replace the local settings. Otherwise it compares both values
        /// with the config, ignoring case.
        /// </summary>
        private bool IsSplunkConfigChanged(ServerInfo serverInfo)
        {
            if (serverInfo == null || string.IsNullOrEmpty(serverInfo.SplunkIndex) || string.IsNullOrEmpty(serverInfo.SplunkUrl))
            {
                return false;
            }

            string configFilePath = ApplicationFileNameHelper.PharmacyShellConfigFilePath;

            try
            {
                if (!File.Exists(configFilePath))
                {
                    throw new Exception(string.Format("Config file '{0}' not found.", configFilePath));
                }

                XDocument document = XDocument.Load(configFilePath);
                SplunkConfiguration actual = ReadSplunkConfig(document);

                // A config without the element counts as unchanged. A missing file or a load error
                // is reported through HandleException and also yields false.
                if (actual != null)
                {
                    return
                        string.Compare(serverInfo.SplunkIndex, actual.Index, StringComparison.InvariantCultureIgnoreCase) != 0 ||
                        string.Compare(serverInfo.SplunkUrl, actual.Url, StringComparison.InvariantCultureIgnoreCase) != 0;
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

            return false;
        }

        /// <summary>
        /// Compares only the host part of the configured endpoint address, ignoring case, so a
        /// change of scheme, port or path alone does not count. An address with host alpha against
        /// host ALPHA is unchanged.
        /// </summary>
        private bool IsHostChanged(string endPointName, string host)
        {
            if (string.IsNullOrEmpty(host))
            {
                return false;
            }

            string configFilePath = ApplicationFileNameHelper.PharmacyShellConfigFilePath;

            try
            {
                if (!File.Exists(configFilePath))
                {
                    throw new Exception(string.Format("Config file '{0}' not found.", configFilePath));
                }

                XDocument document = XDocument.Load(configFilePath);
                string configEndPoint = ReadConfigEndPointAddress(document, endPointName);

                // A missing endpoint and an unparsable address are both reported through
                // HandleException, after which the method returns false.
                if (string.IsNullOrEmpty(configEndPoint))
                {
                    throw new Exception(string.Format("Config file '{0}' without {1}.", configFilePath, endPointName));
                }

                Uri uri;

                if (Uri.TryCreate(configEndPoint, UriKind.RelativeOrAbsolute, out uri))
                {
                    if (string.Compare(uri.Host, host, StringComparison.InvariantCultureIgnoreCase) != 0)
                    {
                        return true;
                    }
                }
                else
                {
                    throw new Exception(string.Format("{0} {1} is not valid.", endPointName, configEndPoint));
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

            return false;
        }

        /// <summary>
        /// Removes embedded quotes and trailing backslashes before wrapping the value in quotes,
        /// because a backslash just before the closing quote would escape it on the command line.
        /// For example, a"b becomes "ab" and C:\dir\ becomes "C:\dir".
        /// </summary>
        private static string QuoteArgument(string value)
        {
            return "\"" + (value ?? string.Empty).Replace("\"", string.Empty).TrimEnd('\\') + "\"";
        }

        /// <summary>
        /// Builds one argument string for the client configuration tool from whatever differs. Each
        /// fragment ends in a space so /Quiet can be appended; a changed server host srv1 gives
        /// /ServerEndPoint="srv1" /Quiet. Nothing is started when no value differs.
        /// </summary>
        private void CheckHosts(ServerInfo serverInfo)
        {
            try
            {
                string arguments = "";

                if (IsHostChanged("PatientServiceEndPoint", serverInfo.ServerHost))
                {
                    arguments = string.Format("/ServerEndPoint={0} ", QuoteArgument(serverInfo.ServerHost));
                }

                if (IsHostChanged("DiagnosticLogServiceHttpsEndPoint", serverInfo.DiagnosticHost))
                {
                    arguments += string.Format("/DiagnosticServer={0} ", QuoteArgument(serverInfo.DiagnosticHost));
                }

                if (IsSplunkConfigChanged(serverInfo))
                {
                    // Both values are passed together even if only one of them differs.
                    arguments += string.Format("/SplunkIndex={0} /SplunkUrl={1} ", QuoteArgument(serverInfo.SplunkIndex), QuoteArgument(serverInfo.SplunkUrl));
                }

                if (!string.IsNullOrEmpty(arguments))
                {
                    // The tool's existence is checked only when something must change, so a
                    // missing tool is reported only then.
                    if (!File.Exists(ApplicationFileNameHelper.PharmacyClientConfigFilePath))
                    {
                        throw new Exception(string.Format("Client config app not found {0}.", ApplicationFileNameHelper.PharmacyClientConfigFilePath));
                    }

                    ProgressMessage = Global.RedirectUrl;
                    var process = Process.Start(new ProcessStartInfo
                    {
                        FileName = ApplicationFileNameHelper.PharmacyClientConfigFilePath,
                        WorkingDirectory = ApplicationFileNameHelper.BaseDirectory,
                        Arguments = string.Format("{0}/Quiet", arguments)
                    });

                    if (process != null)
                    {
                        // Waits at most 15 seconds for the tool. After that the launcher continues
                        // even if the tool is still running, and the tool's exit code is not
                        // checked.
                        process.WaitForExit(15000);
                        process.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Receives the server reply. Host and logging settings are synchronised first, whether or
        /// not the version matches, and then the version decides between installing a new setup and
        /// checking the manifest content.
        /// </summary>
        private void GetServerInfoCallback(ServerInfo item, Exception error)
        {
            try
            {
                if (error != null)
                {
                    HandleException(error);
                    return;
                }

                if (item == null)
                {
                    HandleException(new Exception("Missing serverInfo"));
                    return;
                }

                // CheckHosts runs when any of the four values is present; each check inside it
                // skips its own empty value.
                if (!string.IsNullOrEmpty(item.ServerHost) ||
                    !string.IsNullOrEmpty(item.DiagnosticHost) ||
                    !string.IsNullOrEmpty(item.SplunkIndex) ||
                    !string.IsNullOrEmpty(item.SplunkUrl))
                {
                    CheckHosts(item);
                }

                // Sets the displayed versions before the comparison, so both appear even when the
                // run ends early.
                RemoteVersion = item.Version.RemoteVersion;
                LocalVersion = item.Version.LocalVersion;

                if (IsVersionOutOfDate(item.Version))
                {
                    Status = Global.VersionOutOfDate;

                    // Installing needs administrator rights. A non-elevated launcher releases its
                    // exclusive access, starts its own executable with the runas verb and shuts
                    // down.
                    if (!IsAdministrator())
                    {
                        InstallTwoCyvivexAtOnceDefender.ReleaseMyExclusiveAccess();
                        Process.Start(new ProcessStartInfo(Process.GetCurrentProcess().MainModule.FileName) { Verb = "runas" });
                        Application.Current.Shutdown();
                        return;
                    }

                    // In remote-content-only mode an outdated version stops here with exit code 0,
                    // and nothing is downloaded or installed.
                    if (ParametersManager.IsRemoteContentOnly)
                    {
                        LauncherLoggerHelper.Warn("Version is out of date and we have requested to only update remote content which may not be compatible, skip the update process", typeof(MainViewModel));
                        Application.Current.Shutdown(0);
                        return;
                    }

                    ProgressMessage = Global.DownloadingNewVersion;
                    // The step is posted as in progress and then becomes the current step, so any
                    // failure from here on is posted as failed for the download step.
                    AssystNotesPost(AssystNotesLogger.CyvivexDeploymentAssystNotesStep.DownloadPharmacySetup, AssystNotesLogger.CyvivexDeploymentAssystNotesState.InProgress);
                    _currentAssystNotesStep = AssystNotesLogger.CyvivexDeploymentAssystNotesStep.DownloadPharmacySetup;
                    _downloadController.DownloadClient(DownloadCallback);
                }
                else
                {
                    Status = Global.VersionUpToDate;
                    // An up-to-date version still has its content files checked against the
                    // manifest before the shell starts.
                    CheckManifestContent();
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Same role check as CheckIfRunningWithAdminRights, without the log line.
        /// </summary>
        private static bool IsAdministrator()
        {
            return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public void CloseOrKillShell()
        {
            // Process names carry no extension, so the executable name is reduced to
            // Pharmacy.Presentation.Shell before the search.
            var shellFile = Path.GetFileNameWithoutExtension("Pharmacy.Presentation.Shell.exe");
            CloseOrKillApp(shellFile);
        }

        /// <summary>
        /// A name containing * becomes a case-insensitive prefix match over all processes, with
        /// every * removed; eowp.* matches any process whose name starts with eowp. Any other name
        /// is an exact lookup through GetProcessesByName.
        /// </summary>
        private Process[] GetProcesses(string applicationName)
        {
            if (applicationName.Contains("*"))
            {
                return Process.GetProcesses().Where(p => p.ProcessName.StartsWith(
                    applicationName.Replace("*", string.Empty),
                    StringComparison.InvariantCultureIgnoreCase)).ToArray();
            }

            return Process.GetProcessesByName(applicationName);
        }

        /// <summary>
        /// Asks every matching process to close its main window, waits two seconds, then searches
        /// again and kills any process still found. A failure on one process goes to
        /// HandleException and the loop moves on to the next.
        /// </summary>
        private void CloseOrKillApp(string applicationName)
        {
            try
            {
                ProgressMessage = Global.ClosingPreviousInstance;
                LauncherLoggerHelper.Info(string.Format("Close or kill all available instance (if any): {0}", applicationName), typeof(MainViewModel));
                Process[] processes = GetProcesses(applicationName);
                var hasMarkedToBeClose = processes != null && processes.Length != 0;

                if (hasMarkedToBeClose)
                {
                    ProgressMessage = "Try closing application...";
                    foreach (Process process in processes)
                    {
                        try
                        {
                            LauncherLoggerHelper.Info("Closing application: " + process.ProcessName, typeof(MainViewModel));
                            // CloseMainWindow returns false when the process has no main window or
                            // the request could not be sent; that is only logged, and the kill
                            // pass handles what remains.
                            if (!process.CloseMainWindow())
                            {
                                LauncherLoggerHelper.Info("Closing failed: returned false", typeof(MainViewModel));
                            }
                        }
                        catch (Exception ex)
                        {
                            HandleException(ex);
                        }
                    }

                    // make sure all processes has been closed
                    System.Threading.Thread.Sleep(2000);
                }

                processes = GetProcesses(applicationName);

                // The success message needs both a match at the start and no match now. When
                // nothing was running at any point, no message is set.
                if (hasMarkedToBeClose && (processes == null || processes.Length == 0))
                {
                    ProgressMessage = "Application closed successfully";
                }
                else if (processes != null && processes.Length != 0)
                {
                    // try to kill the processes which can't be closed gracefully
                    ProgressMessage = "Try killing application...";
                    foreach (Process process in processes)
                    {
                        try
                        {
                            LauncherLoggerHelper.Info("Killing application: " + process.ProcessName, typeof(MainViewModel));
                            process.Kill();
                        }
                        catch (Exception ex)
                        {
                            HandleException(ex);
                        }
                    }

                    // make sure all processes has been closed
                    processes = GetProcesses(applicationName);

                    if (processes == null || processes.Length == 0)
                    {
                        ProgressMessage = "Application killed successfully";
                    }
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Reads the WorkstationUid app setting from the shell config. A missing file or a value
        /// that is not a GUID goes to HandleException, and the default Guid is returned instead.
        /// </summary>
        private Guid GetWorkstationUniqueId()
        {
            string configFilePath = ApplicationFileNameHelper.PharmacyShellConfigFilePath;
            try
            {
                if (!File.Exists(configFilePath))
                {
                    throw new Exception(string.Format("Config file '{0}' not found.", configFilePath));
                }

                XDocument document = XDocument.Load(configFilePath);
                string setting = ReadConfigAppSetting(document, "WorkstationUid");
                Guid uid;

                if (Guid.TryParse(setting, out uid))
                {
                    return uid;
                }

                throw new Exception(string.Format("Invalid workstation UniqueId {0}.", setting));
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

            return Guid.Empty;
        }

        #region Properties

        /// <summary>
        /// Initial display values until the server reply replaces them.
        /// </summary>
        private string _remoteVersion = "N/A";
        private string _localVersion = "N/A";
        private string _progressMessage = Global.Connecting;
        private string _errorMessage = string.Empty;
        private string _status = string.Empty;

        #endregion

        /// <summary>
        /// Manifest file name, resolved against _mainApplicationDirectory for the local copy.
        /// </summary>
        private readonly string _manifestFile = "manifest.xml";
        /// <summary>
        /// Set in the constructor to the parent of the launcher's own directory; every manifest
        /// file name and extraction target is relative to it.
        /// </summary>
        private readonly string _mainApplicationDirectory = string.Empty;
        /// <summary>
        /// Holds the file names requested for the manifest download.
        /// </summary>
        private readonly List<string> _manifestContent = new List<string>();
        /// <summary>
        /// Holds the manifest entries that are absent or differ locally; DownloadContentCallback
        /// compares its count with _downloadContent.
        /// </summary>
        private readonly List<string> _missingContent = new List<string>();
        /// <summary>
        /// Holds the local paths of completed content downloads, in arrival order; they are
        /// extracted in this order.
        /// </summary>
        private readonly List<string> _downloadContent = new List<string>();

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public MainViewModel(IDownloadController downloadController, IUpdateController updateController, IServerInfoService serverInfoService)
        {
            _assystNotesLogger = new AssystNotesLogger("CYVIVEX-DEPLOYMENT", "APPS");
            try
            {
                var currentDirectory = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
                if (currentDirectory != null)
                {
                    _mainApplicationDirectory = Directory.GetParent(currentDirectory).FullName;
                }

                _downloadController = downloadController;
                _updateController = updateController;
                _workstationUniqueId = GetWorkstationUniqueId();
                _serverInfoService = serverInfoService;

                if (!InstallTwoCyvivexAtOnceDefender.IsExclusiveAccessGrantsByMe)
                {
                    ErrorMessage = Global.AppAlreadyOpen1 + Environment.NewLine + Environment.NewLine + Global.AppAlreadyOpen2;
                    ProgressMessage = string.Empty;
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Adds manifest.xml to the download list and requests it; the comparison with the local
        /// copy happens in DownloadManifestCallback.
        /// </summary>
        private void CheckManifestContent()
        {
            try
            {
                LauncherLoggerHelper.Info("Checking manifest content...", typeof(MainViewModel));
                string manifestFile = Path.Combine(_mainApplicationDirectory, _manifestFile);
                _manifestContent.Add(_manifestFile);

                // always update manifest.xml file
                if (_manifestContent.Count > 0)
                {
                    LauncherLoggerHelper.Info("Downloading the remote manifest content file...", typeof(MainViewModel));
                    _downloadController.DownloadClientContent(_manifestContent, DownloadManifestCallback, false);
                }
                else
                {
                    // Manifest file matches, check all files
                    LauncherLoggerHelper.Info("Manifest content is present, checking the download content integrity...", typeof(MainViewModel));
                    CheckDownloadContent(manifestFile);
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void DownloadManifestCallback(string filePath, Exception error)
        {
            try
            {
                if (error != null)
                {
                    HandleException(error);
                    return;
                }

                LauncherLoggerHelper.Info(string.Format("Download complete for remote manifest content file: {0}", filePath), typeof(MainViewModel));

                // The downloaded file's name, not the constant, decides the local path, so the
                // local copy keeps the name the download produced.
                var fileName = Path.GetFileName(filePath);

                if (string.IsNullOrEmpty(fileName))
                {
                    throw new Exception("Can't extract filename from manifest filepath");
                }

                string manifestFile = Path.Combine(_mainApplicationDirectory, fileName);

                LauncherLoggerHelper.Info(string.Format("Checking if the local manifest content file is identical: {0}", manifestFile), typeof(MainViewModel));

                if (!File.Exists(manifestFile) || !string.Equals(GetFileBase64Hash(filePath), GetFileBase64Hash(manifestFile)))
                {
                    LauncherLoggerHelper.Info("Local manifest content file did not match the remote file, updating the local file...", typeof(MainViewModel));

                    if (CheckIfRunningWithAdminRights())
                    {
                        // Overwrites the existing local manifest; an existing file without write
                        // access makes File.Copy throw, and HandleException reports it.
                        File.Copy(filePath, manifestFile, true);
                    }
                    else
                    {
                        RequestAdminRights();
                        return;
                    }
                }

                CheckDownloadContent(manifestFile);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Adds to _missingContent every manifest entry whose file is absent, or whose entry built
        /// from the file on disk differs from it by ManifestDataItem's != operator. With nothing
        /// missing it goes straight to PostProcessing; otherwise downloading needs administrator
        /// rights.
        /// </summary>
        private void CheckDownloadContent(string manifestFile)
        {
            try
            {
                LauncherLoggerHelper.Info("Read the download content manifest file", typeof(MainViewModel));
                var manifestContents = ReadManifest(manifestFile);

                LauncherLoggerHelper.Info("Checking download content...", typeof(MainViewModel));

                foreach (ManifestDataItem manifestDataItem in manifestContents)
                {
                    var actual = Path.Combine(_mainApplicationDirectory, manifestDataItem.FileName);

                    if (File.Exists(actual))
                    {
                        ManifestDataItem actualManifestDataItem = ReadFileInfoAsContent(actual);

                        if (manifestDataItem != actualManifestDataItem)
                        {
                            _missingContent.Add(manifestDataItem.FileName);
                        }
                    }
                    else
                    {
                        _missingContent.Add(manifestDataItem.FileName);
                    }
                }

                if (_missingContent.Count == 0)
                {
                    LauncherLoggerHelper.Info("No missing content", typeof(MainViewModel));
                    PostProcessing();
                }
                else
                {
                    LauncherLoggerHelper.Info(string.Format("Missing content file(s): {0}", string.Join(", ", _missingContent.ToArray())), typeof(MainViewModel));

                    if (CheckIfRunningWithAdminRights())
                    {
                        // Global.DownloadingRemoteContent takes the completed count and the total,
                        // for example 0 and 3 here.
                        ProgressMessage = string.Format(Global.DownloadingRemoteContent, 0, _missingContent.Count);
                        _downloadController.DownloadClientContent(_missingContent, DownloadContentCallback, true);
                    }
                    else
                    {
                        RequestAdminRights();
                    }
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void RequestAdminRights()
        {
            try
            {
                LauncherLoggerHelper.Info("Restarting the application with administrator rights...", typeof(MainViewModel));
                InstallTwoCyvivexAtOnceDefender.ReleaseMyExclusiveAccess();

                Process.Start(new ProcessStartInfo
                {
                    UseShellExecute = true,
                    WorkingDirectory = Environment.CurrentDirectory,
                    FileName = Assembly.GetExecutingAssembly().Location,
                    Verb = "runas"
                });
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

            Application.Current.Shutdown(0);
        }

        private bool CheckIfRunningWithAdminRights()
        {
            var identity = WindowsIdentity.GetCurrent();
            var principal = new WindowsPrincipal(identity);
            bool result = principal.IsInRole(WindowsBuiltInRole.Administrator);
            LauncherLoggerHelper.Info(string.Format("Application running under admin rights: {0}", result), typeof(MainViewModel));

            return result;
        }

        /// <summary>
        /// Builds an entry of the same shape as ReadManifest does, from the file on disk.
        /// FileVersion is empty for files without version information, matching the empty default
        /// used for a missing version element.
        /// </summary>
        public static ManifestDataItem ReadFileInfoAsContent(string contentFile)
        {
            var info = FileVersionInfo.GetVersionInfo(contentFile);
            return new ManifestDataItem
            {
                FileName = Path.GetFileName(contentFile),
                FileVersion = info.FileVersion ?? string.Empty,
                FileBase64Hash = GetFileBase64Hash(contentFile)
            };
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private static string GetFileBase64Hash(string contentFile)
        {
            using (var md5 = MD5.Create())
            {
                using (var fileStream = File.OpenRead(contentFile))
                {
                    return Convert.ToBase64String(md5.ComputeHash(fileStream));
                }
            }
        }

        /// <summary>
        /// Treats each child element of the root as one entry, whatever the root or child is named.
        /// A missing name, version or base64hash child gives an empty string.
        /// </summary>
        public static List<ManifestDataItem> ReadManifest(string manifestFile)
        {
            var result = new List<ManifestDataItem>();

            // FileShare.ReadWrite lets the manifest be read even while another handle has it open
            // for writing.
            using (var stream = new FileStream(manifestFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var textReader = new StreamReader(stream))
            {
                foreach (var element in XElement.Load(textReader).Elements())
                {
                    result.Add(new ManifestDataItem
                    {
                        FileName = element.Element("name") != null ? element.Element("name").Value : string.Empty,
                        FileVersion = element.Element("version") != null ? element.Element("version").Value : string.Empty,
                        FileBase64Hash = element.Element("base64hash") != null ? element.Element("base64hash").Value : string.Empty
                    });
                }
            }

            return result;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void PostProcessing()
        {
            if (ParametersManager.IsAutoUpdate)
            {
                Application.Current.Shutdown(0);
                return;
            }

            if (ParametersManager.IsRemoteContentOnly)
            {
                Application.Current.Shutdown(0);
                return;
            }

            if (ParametersManager.DisplayWorkStations)
            {
                ProgressMessage = Global.Retrieving;
                var window = new WorkstationsWindow();
                window.LoadWorkstations();
                ProgressMessage = Global.Completed;
                window.Show();
            }
            else
            {
                LaunchShell(ApplicationFileNameHelper.BaseDirectory, ApplicationFileNameHelper.PharmacyShellFilePath);
            }
        }

        /// <summary>
        /// Called once per downloaded file, so the progress counts up, for example 1 of 3, then 2
        /// of 3. When all files have arrived, the extraction starts on a background task.
        /// </summary>
        private void DownloadContentCallback(string filePath, Exception error)
        {
            try
            {
                if (error != null)
                {
                    HandleException(error);
                    return;
                }

                LauncherLoggerHelper.Info(string.Format("Download complete for missing content file: {0}", filePath), typeof(MainViewModel));
                _downloadContent.Add(filePath);
                ProgressMessage = string.Format(Global.DownloadingRemoteContent, _downloadContent.Count, _missingContent.Count);

                if (_missingContent.Count == _downloadContent.Count)
                {
                    ProgressMessage = Global.ExtractingRemoteContent;
                    // Captured on the calling thread before Task.Run, so the continuation, which
                    // may show errors or open windows, runs on that synchronization context. The
                    // call throws on a thread that has no such context.
                    var task = TaskScheduler.FromCurrentSynchronizationContext();

                    Task.Run(() =>
                    {
                        // stop all previous shell instance
                        CloseOrKillApp("eowp.*");
                        WindowServiceManager.StopService(PrintingAgentSvcName, 5000);
                        WindowServiceManager.StopService(DispenserAgentSvcName, 5000);
                        WindowServiceManager.StopService(ScannerAgentSvcName, 5000);
                        WindowServiceManager.StopService(FaxAgentSvcName, 5000);
                        WindowServiceManager.KillInstances(Path.GetFileNameWithoutExtension(PrintingAgentApplicationFileName));
                        WindowServiceManager.KillInstances(Path.GetFileNameWithoutExtension(DispenserAgentApplicationFileName));
                        WindowServiceManager.KillInstances(Path.GetFileNameWithoutExtension(ScannerAgentApplicationFileName));
                        WindowServiceManager.KillInstances(Path.GetFileNameWithoutExtension(FaxAgentApplicationFileName));

                        foreach (string file in _downloadContent)
                        {
                            if (file != null)
                            {
                                LauncherLoggerHelper.Info(string.Format("Extracting content file: {0}", Path.Combine(_mainApplicationDirectory, file)), typeof(MainViewModel));
                                ImprovedZipFile.ExtractToDirectory(file, _mainApplicationDirectory, ImprovedZipFile.Overwrite.Always);
                            }
                        }

                        // The services are started again only after every archive has been
                        // extracted; an exception during extraction skips these calls and goes to
                        // the continuation.
                        WindowServiceManager.StartService(PrintingAgentSvcName, 5000);
                        WindowServiceManager.StartService(DispenserAgentSvcName, 5000);
                        WindowServiceManager.StartService(ScannerAgentSvcName, 5000);
                        WindowServiceManager.StartService(FaxAgentSvcName, 5000);
                    }).ContinueWith(task1 =>
                    {
                        try
                        {
                            // An exception from the background work arrives as an
                            // AggregateException, whose first inner message HandleException
                            // appends. On success, PostProcessing launches the shell or exits.
                            if (task1.Exception != null)
                            {
                                HandleException(task1.Exception);
                            }
                            else
                            {
                                PostProcessing();
                            }
                        }
                        catch (Exception ex)
                        {
                            HandleException(ex);
                        }
                    }, task);
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// The reply arrives in GetServerInfoCallback, with the workstation id read in the
        /// constructor.
        /// </summary>
        public void GetServerInfo()
        {
            try
            {
                ProgressMessage = Global.CheckCurrentVersion;
                _serverInfoService.GetServerInfo(_workstationUniqueId, GetServerInfoCallback);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Marks the download step done, makes installation the current step, and hands the
        /// downloaded setup path to the update controller, whose progress comes back through
        /// UpdateCallback.
        /// </summary>
        private void DownloadCallback(string downloadFilePath, Exception error)
        {
            try
            {
                if (error != null)
                {
                    HandleException(error);
                    return;
                }

                LauncherLoggerHelper.Info(string.Format("Download complete for setup: {0}", downloadFilePath), typeof(MainViewModel));
                AssystNotesPost(AssystNotesLogger.CyvivexDeploymentAssystNotesStep.DownloadPharmacySetup, AssystNotesLogger.CyvivexDeploymentAssystNotesState.Done);
                ProgressMessage = Global.UpdatingVersion;

                AssystNotesPost(AssystNotesLogger.CyvivexDeploymentAssystNotesStep.InstallPharmacySetup, AssystNotesLogger.CyvivexDeploymentAssystNotesState.InProgress);
                _currentAssystNotesStep = AssystNotesLogger.CyvivexDeploymentAssystNotesStep.InstallPharmacySetup;
                _updateController.Update(downloadFilePath, UpdateCallback);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Handles each reported step. Search only shows progress, Uninstall closes the install
        /// step and opens the version update step, and Install ends the launcher with exit code 0.
        /// Any other step value is only logged.
        /// </summary>
        private void UpdateCallback(UpdateSteps updateSteps, Exception error)
        {
            try
            {
                if (error != null)
                {
                    HandleException(error);
                    return;
                }

                LauncherLoggerHelper.Info(string.Format("Setup update process: {0}", updateSteps), typeof(MainViewModel));

                switch (updateSteps)
                {
                    case UpdateSteps.Search:
                        ProgressMessage = Global.SearchingInstallationCatalog;
                        break;
                    case UpdateSteps.Uninstall:
                        ProgressMessage = Global.UninstallationCompleted;
                        AssystNotesPost(AssystNotesLogger.CyvivexDeploymentAssystNotesStep.InstallPharmacySetup, AssystNotesLogger.CyvivexDeploymentAssystNotesState.Done);

                        AssystNotesPost(AssystNotesLogger.CyvivexDeploymentAssystNotesStep.UpdateCurrentVersionInAssystNetwork, AssystNotesLogger.CyvivexDeploymentAssystNotesState.InProgress);
                        _currentAssystNotesStep = AssystNotesLogger.CyvivexDeploymentAssystNotesStep.UpdateCurrentVersionInAssystNetwork;
                        break;
                    case UpdateSteps.Install:
                        ProgressMessage = Global.InstallationCompleted;
                        Application.Current.Shutdown(0);
                        break;
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void AssystNotesPost(AssystNotesLogger.CyvivexDeploymentAssystNotesStep step, AssystNotesLogger.CyvivexDeploymentAssystNotesState state)
        {
            try
            {
                System.Threading.Thread.Sleep(1000);
                _assystNotesLogger.Post(((short)step).ToString(), ((short)state).ToString());
                LauncherLoggerHelper.Info(string.Format(SuccessPostMessage, step, state), typeof(MainViewModel));
            }
            catch (Exception ex)
            {
                LauncherLoggerHelper.Info(string.Format(FailedPostMessage, step, state, ex.Message), typeof(MainViewModel));
            }
        }
    }
}
