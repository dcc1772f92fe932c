/*
 * Builds and holds the state of a client configuration window, whose values come either from an
 * external CyvivexClientConfig.xml list of server entries beside the running assembly or from
 * ConfigManager. The constructor loads the static CyvivexClientExternalConfig first, then
 * ConfigManager, then picks the entry for the current workstation and fills the choice lists and
 * editable fields from whichever source applies. With an external file loaded, choosing another
 * workstation copies that entry's values into the fields. The three commands write the fields back
 * through ConfigManager on a task from the injected TaskFactory, then reset the busy state and
 * optionally shut down on the window's thread. The check command also flags every item in a lazily
 * built list of plain-http .svc services.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Pharmacy.Setup.Client.Config.Manager;

namespace Pharmacy.Setup.Client.Config.ViewModel
{
    public class MainViewModel : ViewModelBase
    {
        /// <summary>
        /// Runs the background half of Save and is handed to each WebServiceTreeItem; it comes from
        /// ViewModelLocator.
        /// </summary>
        private readonly TaskFactory _taskFactory;
        private readonly ConfigManager _configManager;
        /// <summary>
        /// Built by CreateValidateTree on first read of Value, either through ValidateList or
        /// through SaveThenCheck, so the service list reflects ConfigManager as it stood at that
        /// moment.
        /// </summary>
        private readonly Lazy<ObservableCollection<ValidateTreeItem>> _validateList;

        /// <summary>
        /// ExternalConfigMessage returns exactly one of these three texts, depending on how the
        /// external file load ended.
        /// </summary>
        private const string CyvivexClientConfigLoaded = "CyvivexClientConfig.xml loaded";
        private const string CyvivexClientConfigInvalid = "CyvivexClientConfig.xml is invalid";
        private const string CyvivexClientConfigNotFound = "CyvivexClientConfig.xml not found";

        /// <summary>
        /// Endpoint keys beginning with "*." are left out of the endpoint choices when no external
        /// file is loaded.
        /// </summary>
        private const string Wildcard = "*.";

        private bool _isBusy;
        /// <summary>
        /// Collapsed from construction until SaveThenCheck makes the check area visible; nothing
        /// here collapses it again.
        /// </summary>
        private Visibility _isCheckSvc;
        private string _serverEndPoint;
        private string _workstation;
        private string _credentialToken;
        private string _diagnosticServer;
        private string _splunkIndex;
        private string _splunkUrl; 
        private string _busyMsg;
        private string _authenticationDomain;
        private bool _isSecured;
        private bool _autoUpdateActive;
        private DateTime _autoUpdateSchedule;
        private bool _runAsConsole;

        public MainViewModel(TaskFactory taskFactory)
        {
            // In the designer the constructor stops here, so every field keeps its default and
            // _configManager stays null.
            if (IsInDesignMode) return;

            IsCheckSvc = Visibility.Collapsed;
            _taskFactory = taskFactory;

            DirectoryInfo appFilePath = new DirectoryInfo(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));

            // Must run before anything below reads the static CyvivexClientExternalConfig flags,
            // which stay at their previous values until this call.
            CyvivexClientExternalConfig.TryLoadExternalConfigFile(appFilePath.FullName);

            // Only the factory is stored here; the list itself is not created until something
            // reads it.
            _validateList = new Lazy<ObservableCollection<ValidateTreeItem>>(CreateValidateTree);

            _configManager = new ConfigManager(appFilePath);
            // Initialize is called before any ConfigManager property is read below.
            _configManager.Initialize();

            // With an external file, this takes the first entry whose WorkstationId equals
            // ConfigManager's WorkstationUid; without one, an empty Server is used, and the
            // ternaries below never read its fields.
            Server externalConfigForCurrentWorkstation = CyvivexClientExternalConfig.IsExternalConfigFile ? CyvivexClientExternalConfig.ExternalConfigs.FirstOrDefault(i => i.WorkstationId == _configManager.WorkstationUid) : new Server();

            if (externalConfigForCurrentWorkstation == null)
            {
                // Reached only when an external file is loaded, and TryLoadExternalConfigFile sets
                // that flag only after parsing at least one entry, so First() has an element: the
                // first entry in file order becomes the default.
                externalConfigForCurrentWorkstation = CyvivexClientExternalConfig.ExternalConfigs.First();
            }

            // With an external file, the choices are each entry's EndPoint in file order,
            // duplicates included; otherwise they are ConfigManager's endpoint keys without the
            // wildcard ones.
            ServerEndPointCollection = CyvivexClientExternalConfig.IsExternalConfigFile ?
                new ObservableCollection<string>(CyvivexClientExternalConfig.ExternalConfigs.Select(c => c.EndPoint))
                : new ObservableCollection<string>(_configManager.ServerEndPointList.Keys.Where(k => !k.StartsWith(Wildcard)));

            if (CyvivexClientExternalConfig.IsExternalConfigFile)
            {
                List<string> configWorkstations = new List<string>();

                // WorkstationList maps a workstation name (key) to its id (value), so entries that
                // give only an id are first translated to names where ConfigManager knows that id.
                List<string> workstationIdsWithoutName =
                    CyvivexClientExternalConfig.ExternalConfigs.Where(c => string.IsNullOrEmpty(c.WorkstationName))
                        .Select(c => c.WorkstationId)
                        .ToList();

                //translate into workstation name
                List<string> workstationNamesWithoutExternalConfigName = _configManager.WorkstationList.Where(w => workstationIdsWithoutName.Contains(w.Value)).Select(w => w.Key).ToList();
                
                //clear workstationids that were translated
                workstationIdsWithoutName.RemoveAll(w => _configManager.WorkstationList.Values.Contains(w));
                
                List<string> configWorkstationNames =
                    CyvivexClientExternalConfig.ExternalConfigs.Where(c => !string.IsNullOrEmpty(c.WorkstationName))
                        .Select(c => c.WorkstationName)
                        .ToList();

                // Order of the combined list: translated names in WorkstationList order, then ids
                // ConfigManager could not translate, then names given in the file. Example:
                // entries {id A}, {id B}, {name X} with WorkstationList {"Desk1": A} give Desk1,
                // B, X.
                configWorkstations.AddRange(workstationNamesWithoutExternalConfigName);
                configWorkstations.AddRange(workstationIdsWithoutName);
                configWorkstations.AddRange(configWorkstationNames);

                WorkstationCollection =
                    new ObservableCollection<string>(configWorkstations);
            }
            else
            {
                WorkstationCollection = new ObservableCollection<string>(_configManager.WorkstationList.Keys);
            }

            CertificateCollection = new ObservableCollection<string>(_configManager.CertificateList.Keys);

            SaveThenExitCmd = new RelayCommand<PasswordBox>(SaveThenExit);
            SaveThenCheckCmd = new RelayCommand<PasswordBox>(SaveThenCheck);
            ClearCredentialCmd = new RelayCommand<PasswordBox>(ClearCredential);

            // The endpoint, credential token, diagnostic server, index, URL and secured flag come
            // from the chosen entry when an external file is loaded; authentication domain,
            // auto-update and console settings come from ConfigManager in both cases.
            _serverEndPoint = CyvivexClientExternalConfig.IsExternalConfigFile ? externalConfigForCurrentWorkstation.EndPoint : _configManager.ServerEndPoint;

            if (CyvivexClientExternalConfig.IsExternalConfigFile)
            {
                _workstation = externalConfigForCurrentWorkstation.WorkstationName;

                // The chosen entry has no name, so this looks for the first entry with the same id
                // and uses its name, or ConfigManager's name for that id when no entry matches.
                if(_workstation == null)
                {
                    Server server = CyvivexClientExternalConfig.ExternalConfigs.FirstOrDefault(c => c.WorkstationId == externalConfigForCurrentWorkstation.WorkstationId);

                    _workstation = server != null ? server.WorkstationName : _configManager.FindWorkstationKeyByUid(externalConfigForCurrentWorkstation.WorkstationId);
                }
                
            }
            else
            {
                string id = _configManager.WorkstationUid;

                // Without a stored workstation id, the first workstation in the list is selected.
                _workstation = id != null ? _configManager.FindWorkstationKeyByUid(id) : WorkstationCollection[0];
            }

            _credentialToken = CyvivexClientExternalConfig.IsExternalConfigFile ? externalConfigForCurrentWorkstation.CredentialToken : _configManager.CredentialToken;
            _authenticationDomain = _configManager.AuthenticationDomain;
            _diagnosticServer = CyvivexClientExternalConfig.IsExternalConfigFile ? externalConfigForCurrentWorkstation.Diagnostic : _configManager.DiagnosticServer;
            _splunkIndex = CyvivexClientExternalConfig.IsExternalConfigFile ? externalConfigForCurrentWorkstation.SplunkIndex : _configManager.SplunkIndex;
            _splunkUrl = CyvivexClientExternalConfig.IsExternalConfigFile ? externalConfigForCurrentWorkstation.SplunkUrl : _configManager.SplunkUrl;
            _isSecured = CyvivexClientExternalConfig.IsExternalConfigFile ? externalConfigForCurrentWorkstation.IsSecured : _configManager.IsSecured;
            _autoUpdateActive = _configManager.AutoUpdateActive;
            _autoUpdateSchedule = _configManager.AutoUpdateSchedule;
            
            _runAsConsole = _configManager.RunAsConsole;
        }

        public bool IsWindowsService
        {
            get { return _configManager.IsWindowsService; }
        }

        public bool IsDiagnostic
        {
            get { return _configManager.IsDiagnostic; }
        }

        /// <summary>
        /// Reports the external file state in priority order: loaded, then invalid XML, then not
        /// found. A file that parses but has no servers root or no server entries also reports "not
        /// found".
        /// </summary>
        public string ExternalConfigMessage
        {
            get { return CyvivexClientExternalConfig.IsExternalConfigFile ? CyvivexClientConfigLoaded : 
                         CyvivexClientExternalConfig.IsExternalConfigFileInvalidXml ? CyvivexClientConfigInvalid : CyvivexClientConfigNotFound; }
        }

        #region Properties

        public Visibility IsCheckSvc
        {
            get { return _isCheckSvc; }
            set
            {
                if (value == _isCheckSvc) return;
                _isCheckSvc = value;
                RaisePropertyChanged(() => IsCheckSvc);
            }
        }

        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                if (value == _isBusy) return;
                _isBusy = value;
                RaisePropertyChanged(() => IsBusy);
            }
        }

        public string BusyMessage
        {
            get { return _busyMsg; }
            set
            {
                if (value == _busyMsg) return;
                _busyMsg = value;
                RaisePropertyChanged(() => BusyMessage);
            }
        }

        public string ServerEndPoint
        {
            get { return _serverEndPoint; }
            set
            {
                if (value == _serverEndPoint) return;
                _serverEndPoint = value;
                RaisePropertyChanged(() => ServerEndPoint);
            }
        }

        public string Workstation
        {
            get => _workstation;
            set
            {
                // Assigning the current name does nothing, so an entry's values are not copied
                // again.
                if (value == _workstation) return;

                // When the file has an entry with exactly this WorkstationName, its values replace
                // the endpoint, token and related fields; if no entry matches, SetProperties
                // returns and those fields keep their current values.
                if (CyvivexClientExternalConfig.IsExternalConfigFile)
                {
                    SetProperties(CyvivexClientExternalConfig.GetByWorkstationName(value));
                }

                // Assigned after SetProperties, which has already written _workstation, so the
                // value chosen in the UI is what is stored.
                _workstation = value;
                RaisePropertyChanged(() => Workstation);
            }
        }

        /// <summary>
        /// Derived from _credentialToken, so the CredentialToken setter raises a change for it as
        /// well.
        /// </summary>
        public bool IsCredentialTokenNotEmpty
        {
            get
            { 
                return !string.IsNullOrEmpty(_credentialToken);
            }
        }

        public string CredentialToken
        {
            get { return _credentialToken; }
            set
            {
                if (value == _credentialToken) return;
                _credentialToken = value;
                RaisePropertyChanged(() => CredentialToken);
                RaisePropertyChanged(() => IsCredentialTokenNotEmpty);
            }
        }

        public string DiagnosticServer
        {
            get { return _diagnosticServer; }
            set
            {
                if (value == _diagnosticServer) return;
                _diagnosticServer = value;
                RaisePropertyChanged(() => DiagnosticServer);
            }
        }

        public string SplunkIndex
        {
            get
            {
                return _splunkIndex;
            }
            set
            {
                if (value == _splunkIndex) return;
                _splunkIndex = value;
                RaisePropertyChanged(() => SplunkIndex);
            }
        }

        public string SplunkUrl
        {
            get
            {
                return _splunkUrl; 
            }

            set
            {
                if (value == _splunkUrl) return;
                _splunkUrl = value;
                RaisePropertyChanged(() => SplunkUrl);
            }
        }

        public string AuthenticationDomain
        {
            get { return _authenticationDomain; }
            set
            {
                if (value == _authenticationDomain) return;
                _authenticationDomain = value;
                RaisePropertyChanged(() => AuthenticationDomain);
            }
        }

        public string SecuredDisplay
        {
            get
            {
                return _isSecured ? "https://" : "http://";
            }
        }

        public bool IsSecured
        {
            get { return _isSecured; }
            // This setter has no equality check, so every assignment raises both IsSecured and
            // SecuredDisplay even when the value is unchanged.
            set
            {
                _isSecured = value;
                RaisePropertyChanged(() => IsSecured);
                RaisePropertyChanged(() => SecuredDisplay);
            }
        }

        public bool AutoUpdateActive
        {
            get
            {
                return _autoUpdateActive;
            }
            set
            {
                _autoUpdateActive = value;
                RaisePropertyChanged(() => AutoUpdateActive);
            }
        }

        public DateTime AutoUpdateSchedule
        {
            get
            {
                return _autoUpdateSchedule;
            }
            set
            {
                _autoUpdateSchedule = value;
                RaisePropertyChanged(() => AutoUpdateSchedule);
            }
        }

        public bool RunAsConsole
        {
            get { return _runAsConsole; }
            set
            {
                _runAsConsole = value;
                RaisePropertyChanged(() => RunAsConsole);
            }
        }

        /// <summary>
        /// The inverse of the static flag: true when no external file was loaded.
        /// </summary>
        public bool IsExternalConfigFile
        {
            get { return !CyvivexClientExternalConfig.IsExternalConfigFile; }
        }

        /// <summary>
        /// Copies one external entry into the fields. A null entry leaves everything unchanged.
        /// </summary>
        private void SetProperties(Server server)
        {
            if (server == null) return;

            _serverEndPoint = server.EndPoint;

            string workstationName = server.WorkstationName;

            // An entry without a name falls back to ConfigManager's name for its WorkstationId.
            if (string.IsNullOrEmpty(workstationName))
            {
                workstationName = _configManager.FindWorkstationKeyByUid(server.WorkstationId);
            }

            // Fields are written directly instead of through the setters, so the Workstation
            // setter is not re-entered; all affected notifications are then raised together.
            _workstation = workstationName;
            _credentialToken = server.CredentialToken;
            _diagnosticServer = server.Diagnostic;
            _splunkIndex = server.SplunkIndex;
            _splunkUrl = server.SplunkUrl;
            _isSecured = server.IsSecured;

            RaisePropertyChanged(() => ServerEndPoint);
            RaisePropertyChanged(() => Workstation);
            RaisePropertyChanged(() => CredentialToken);
            RaisePropertyChanged(() => DiagnosticServer);
            RaisePropertyChanged(() => SplunkIndex);
            RaisePropertyChanged(() => SplunkUrl);
            RaisePropertyChanged(() => IsSecured);
            RaisePropertyChanged(() => SecuredDisplay);
        }


        public ObservableCollection<string> ServerEndPointCollection { get; private set; }
        public ObservableCollection<string> WorkstationCollection { get; private set; }
        public ObservableCollection<string> CertificateCollection { get; private set; }


        public ReadOnlyObservableCollection<ValidateTreeItem> ValidateList
        {
            // Each read wraps the same underlying collection in a new read-only view, so the items
            // are shared between reads.
            get { return new ReadOnlyObservableCollection<ValidateTreeItem>(_validateList.Value); }
        }

        #endregion

        #region Commands

        public RelayCommand<PasswordBox> SaveThenExitCmd { get; private set; }
        public RelayCommand<PasswordBox> SaveThenCheckCmd { get; private set; }
        public RelayCommand<PasswordBox> ClearCredentialCmd { get; private set; }

        #endregion

        #region Tree Methods

        /// <summary>
        /// Turns ConfigManager's web service URIs into tree items, or returns an empty list when it
        /// reports none.
        /// </summary>
        private ObservableCollection<ValidateTreeItem> CreateValidateTree()
        {
            if (_configManager.GetAllWebServices() != null)
            {
                return new ObservableCollection<ValidateTreeItem>(from uri in _configManager.GetAllWebServices().Where(uri =>
                                                                                            {
                                                                                                var extension = Path.GetExtension(uri.AbsoluteUri);
                                                                                                return !string.IsNullOrEmpty(extension) &&
                                                                                                       extension.Equals(".svc",
                                                                                                                        StringComparison.
                                                                                                                            InvariantCultureIgnoreCase) &&
                                                                                                       uri.Scheme.Equals("http",
                                                                                                                         StringComparison.
                                                                                                                             InvariantCultureIgnoreCase);
                                                                                            })
                                                                    select new WebServiceTreeItem(_taskFactory, uri)
                    );
            }
            return new ObservableCollection<ValidateTreeItem>();
        }

        private void ClearCredential(PasswordBox windowsServiceUserPasswordBox)
        {
            // The ClickOnce cache is cleared and the token emptied before the save, so the empty
            // token is what gets written.
            WindowServiceManager.ClearClickOnceCache();
            CredentialToken = string.Empty;
            Save(false);
        }

        private void SaveThenCheck(PasswordBox windowsServiceUserPasswordBox)
        {
            // Save only queues the write and returns, so the check area is shown and the items are
            // flagged straight away, not after the write has finished.
            Save(false);

            IsCheckSvc = Visibility.Visible;

            // Reading Value here builds the service list on first use; every item, new or
            // existing, is then marked checked.
            foreach (ValidateTreeItem item in _validateList.Value)
            {
                item.IsChecked = true;
            }
        }

        private void SaveThenExit(PasswordBox windowsServiceUserPasswordBox)
        {
            Save(true);
        }

        #endregion

        #region Save

        /// <summary>
        /// Runs the save on the task factory's scheduler and clears the busy state in a
        /// continuation on the caller's (window's) thread, which runs whether the save succeeded
        /// or threw; Application.Shutdown must be called on that thread.
        /// </summary>
        private void Save(bool exitAfterSave)
        {
            // Busy state is set on the calling thread before the work is queued, so the UI shows
            // it at once.
            IsBusy = true;
            BusyMessage = "Saving ...";

            // StartNew runs the parameterless Save overload. The continuation is bound to the
            // synchronization context captured during this call, so Save(bool) must be called from
            // the UI thread for the shutdown and property changes to run there.
            _taskFactory.StartNew(Save).ContinueWith((t)=>
                                            {
                                                IsBusy = false;
                                                BusyMessage = null;

                                                if(exitAfterSave)
                                                {
                                                    Application.Current.Shutdown();
                                                }

                                                return;
                                            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        private void Save()
        {
            // All fields are copied to ConfigManager first, and Configure runs last so that it
            // sees the complete new set of values.
            _configManager.ServerEndPoint = ServerEndPoint;
            // The UI holds a workstation name, or a bare id for entries ConfigManager could not
            // name, so it is turned back into an id before being stored.
            _configManager.WorkstationUid = GetWorkstationIdByName(Workstation);
            _configManager.CredentialToken = CredentialToken;
            _configManager.DiagnosticServer = DiagnosticServer;
            _configManager.SplunkIndex = SplunkIndex;
            _configManager.SplunkUrl = SplunkUrl;
            _configManager.IsSecured = IsSecured;
            _configManager.AutoUpdateActive = AutoUpdateActive;
            _configManager.AutoUpdateSchedule = AutoUpdateSchedule;
            _configManager.AuthenticationDomain = AuthenticationDomain;
            _configManager.RunAsConsole = RunAsConsole;

            _configManager.Configure();
        }

        /// <summary>
        /// Retrieves the correlated id for the user selected Workstation.
        /// </summary>
        /// <param name="workstationName">Workstation name selected from the UI dropdown.</param>
        private string GetWorkstationIdByName(string workstationName)
        {
            // Falls back to the given text when no mapping is found. Example: an entry shown as
            // its id "B" matches no entry name and no WorkstationList key, so "B" is returned
            // unchanged.
            string id = workstationName;

            if (CyvivexClientExternalConfig.IsExternalConfigFile)
            {
                // With an external file, a name given in the file takes precedence over
                // ConfigManager's name-to-id map.
                Server server = CyvivexClientExternalConfig.ExternalConfigs.FirstOrDefault(c => c.WorkstationName == workstationName);

                if (server != null)
                {
                    id = server.WorkstationId;
                }
                else if (_configManager.WorkstationList.ContainsKey(workstationName))
                {
                    id = _configManager.WorkstationList[workstationName];
                }
            }
            else if (_configManager.WorkstationList.ContainsKey(workstationName))
            {
                id = _configManager.WorkstationList[workstationName];
            }
            
            return id;
        }

        #endregion
    }

    /// <summary>
    /// One server element of the external file. Any attribute that is absent leaves its property
    /// null, or false for IsSecured.
    /// </summary>
    public class Server
    {
        public string EndPoint { get; set; }
        public string WorkstationId { get; set; }
        public string WorkstationName { get; set; }
        public bool IsSecured { get; set; }
        public string Diagnostic { get; set; }
        public string SplunkIndex { get; set; }
        public string SplunkUrl { get; set; }
        public string CredentialToken { get; set; }
    }

    /// <summary>
    /// Process-wide static state: whatever the last TryLoadExternalConfigFile call set is read by
    /// MainViewModel's constructor, properties, workstation switching and saving.
    /// </summary>
    public class CyvivexClientExternalConfig
    {
        public static List<Server> ExternalConfigs { get; private set; }
        public static bool IsExternalConfigFile { get; private set; }
        /// <summary>
        /// Set only when the file exists but XmlDocument.Load throws; ExternalConfigMessage reads
        /// it to tell an invalid file apart from a missing one.
        /// </summary>
        public static bool IsExternalConfigFileInvalidXml { get; private set; }

        private const string ExternalConfigFileName = @"CyvivexClientConfig.xml";
        
        private const string ServersElement = "servers";
        private const string ServerElement = "server";
        private const string EndPointAttribute = "endpoint";
        private const string WorkstationIdAttribute = "workstationid";
        private const string WorkstationNameAttribute = "workstationname";
        private const string IsSecuredAttribute = "issecured";
        private const string DiagnosticAttribute = "diagnostic";
        private const string SplunkIndexAttribute = "splunkindex";
        private const string SplunkUrlAttribute = "splunkurl";
        private const string CredentialTokenAttribute = "credentialtoken";

        /// <summary>
        /// Combines the directory with the fixed file name. The load ends in one of four ways: file
        /// missing, load failure, wrong root element, or parsed entries. Only the last sets
        /// IsExternalConfigFile to true.
        /// </summary>
        public static void TryLoadExternalConfigFile(string path)
        {
            string extFile = Path.Combine(path, ExternalConfigFileName);

            if (!File.Exists(extFile))
            {
                IsExternalConfigFile = false;
                return;
            }

            XmlDocument xDoc = new XmlDocument();

            try
            {
                xDoc.Load(extFile);
            }
            catch
            {
                IsExternalConfigFile = false;
                IsExternalConfigFileInvalidXml = true;
                return;
            }

            // Expects a root element named "servers" in any letter case; an XML declaration or
            // comments around the root are allowed.
            if (xDoc.DocumentElement == null || xDoc.DocumentElement.Name.ToLower(System.Globalization.CultureInfo.InvariantCulture) != ServersElement)
            {
                IsExternalConfigFile = false;
                return;
            }

            // ParseExternalConfigFile replaces ExternalConfigs with a new list; the early returns
            // above leave ExternalConfigs as it was, which is null if nothing was ever parsed.
            ParseExternalConfigFile(xDoc);

            // A servers root with no server children yields an empty list, so the flag stays
            // false.
            IsExternalConfigFile = ExternalConfigs != null && ExternalConfigs.Any();
        }

        private static void ParseExternalConfigFile(XmlDocument config)
        {
            ExternalConfigs = new List<Server>();

            // Comments, text and elements with other names are skipped; server elements are
            // matched in any letter case, and file order is kept.
            foreach (object appConfigNodes in config.DocumentElement.ChildNodes)
            {
                XmlElement appConfigNode = appConfigNodes as XmlElement;

                if (appConfigNode == null || appConfigNode.Name.ToLower(System.Globalization.CultureInfo.InvariantCulture) != ServerElement)
                    continue;

                ExternalConfigs.Add(ParseExternalConfigAttributes(appConfigNode.Attributes));
            }
        }

        /// <summary>
        /// Attribute names are compared in lower case using the invariant culture, and unknown
        /// attributes are ignored. Names differing only in case, such as EndPoint and endpoint, are
        /// separate XML attributes, so the later one overwrites the earlier.
        /// </summary>
        private static Server ParseExternalConfigAttributes(XmlAttributeCollection attributes)
        {
            Server config = new Server();

            foreach (object obj in attributes)
            {
                XmlAttribute attribute = obj as XmlAttribute;

                if (attribute == null) continue;

                if (attribute.Name.ToLower(System.Globalization.CultureInfo.InvariantCulture) == EndPointAttribute)
                {
                    config.EndPoint = attribute.Value;
                }

                if (attribute.Name.ToLower(System.Globalization.CultureInfo.InvariantCulture) == WorkstationIdAttribute)
                {
                    config.WorkstationId = attribute.Value;
                }

                if (attribute.Name.ToLower(System.Globalization.CultureInfo.InvariantCulture) == WorkstationNameAttribute)
                {
                    config.WorkstationName = attribute.Value;
                }

                if (attribute.Name.ToLower(System.Globalization.CultureInfo.InvariantCulture) == IsSecuredAttribute)
                {
                    bool isSecured;
                    // bool.TryParse accepts "true" or "false" in any case with surrounding
                    // whitespace; any other text, such as "yes" or "1", leaves isSecured false.
                    bool.TryParse(attribute.Value, out isSecured);
                    config.IsSecured = isSecured;
                }

                if (attribute.Name.ToLower(System.Globalization.CultureInfo.InvariantCulture) == DiagnosticAttribute)
                {
                    config.Diagnostic = attribute.Value;
                }

                if (attribute.Name.ToLower(System.Globalization.CultureInfo.InvariantCulture) == SplunkIndexAttribute)
                {
                    config.SplunkIndex = attribute.Value;
                }

                if (attribute.Name.ToLower(System.Globalization.CultureInfo.InvariantCulture) == SplunkUrlAttribute)
                {
                    config.SplunkUrl = attribute.Value;
                }

                if (attribute.Name.ToLower(System.Globalization.CultureInfo.InvariantCulture) == CredentialTokenAttribute)
                {
                    config.CredentialToken = attribute.Value;
                }
            }

            return config;
        }

        public static Server GetByWorkstationName(string workstationName)
        {
            // Returns the first entry whose WorkstationName equals the argument exactly
            // (case-sensitive), or null when nothing matches or no file has been parsed.
            return ExternalConfigs?.FirstOrDefault(c => c.WorkstationName == workstationName);
        }
    }
}
