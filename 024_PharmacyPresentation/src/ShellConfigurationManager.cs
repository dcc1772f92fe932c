/*
 * Holds shell settings passed to the constructor and works out writable per-user folders for logs
 * and cache on first access. The settings live in read-only fields behind getters. The directory
 * properties call CreatePathIfNecessary, which caches a path in a ref field and rebuilds it
 * through GetValidPathFromRoot whenever the cached folder has disappeared.
 * CreateFolderFromPathIfNecessary then wraps that path in a DirectoryInfo that is cached once.
 * GetValidPathFromRoot probes the folder with TryToDoAnIoAction and falls back to the system temp
 * folder when the probe fails.
 */
using System;
using System.IO;
using System.Security;

namespace Pharmacy.Presentation
{
    public class ShellConfigurationManager : IShellConfigurationManager
    {
        #region Fields

        /// <summary>
        /// Serves both as the fallback authentication domain and as the first folder under local
        /// application data.
        /// </summary>
        private const string EnterpriseName = "JALSAVAN";
        private const string AppName = "Pharmacy";

        private readonly bool _showLogon;
        private readonly bool _workflowDebugMode;
        private readonly bool _enableHelpBuilder;
        private readonly string _authenticationDomainName;

        /// <summary>
        /// Stored exactly as passed; nothing in this class parses the delay strings into numbers.
        /// </summary>
        private readonly string _searchControllerSearchDelay1Char;
        private readonly string _searchControllerSearchDelay2Char;
        private readonly string _searchControllerSearchDelay3Char;
        private readonly string _searchControllerSearchDelay4Char;
        private readonly string _searchControllerSearchDelay5Char;

        // Path
        private string _loggerPath;
        /// <summary>
        /// The logger and cache paths are filled lazily by the directory properties and stay null
        /// until first access.
        /// </summary>
        private string _cachePath;
        #endregion

        #region Properties
        // Folder
        private DirectoryInfo _loggerFolder;
        /// <summary>
        /// Cached DirectoryInfo objects; once set, they are returned without checking again that
        /// the folder exists.
        /// </summary>
        private DirectoryInfo _cacheFolder;

        #endregion

        #region Methods

        /// <summary>
        /// Runs an I/O action and reports success as a bool instead of throwing. Only IOException,
        /// UnauthorizedAccessException, NotSupportedException and SecurityException are caught and
        /// passed to the optional handler. Any other exception type reaches the caller.
        /// </summary>
        public static bool TryToDoAnIoAction(Action ioAction, Action<Exception> errorHandler = null)
        {
            try
            {
                ioAction();
                return true;
            }
            catch (IOException ioException)
            {
                if (errorHandler != null)
                    errorHandler(ioException);
            }
            catch (UnauthorizedAccessException unAuthorized)
            {
                if (errorHandler != null)
                    errorHandler(unAuthorized);
            }
            catch (NotSupportedException notSupported)
            {
                if (errorHandler != null)
                    errorHandler(notSupported);
            }
            catch (SecurityException security)
            {
                if (errorHandler != null)
                    errorHandler(security);
            }
            // Reached only after one of the four caught exceptions, whether or not a handler was
            // given.
            return false;
        }

        #endregion

        #region Constructor

        public ShellConfigurationManager(bool showLogon = false
                                        , bool workflowDebugMode = false
                                        , bool enableHelpBuilder = false
                                        , string defaultDomainName = null

                                        // Debug parameters
                                        , string searchControllerSearchDelay1Char = "1000"  // In milliseconds
                                        , string searchControllerSearchDelay2Char = "600"   // In milliseconds
                                        , string searchControllerSearchDelay3Char = "400"   // In milliseconds
                                        , string searchControllerSearchDelay4Char = "200"   // In milliseconds
                                        , string searchControllerSearchDelay5Char = "100")  // In milliseconds
        {
            _showLogon = showLogon;
            // A null domain falls back to the enterprise-name constant; an empty string is kept as
            // it is.
            _authenticationDomainName = defaultDomainName ?? EnterpriseName;
            _workflowDebugMode = workflowDebugMode;
            _enableHelpBuilder = enableHelpBuilder;

            _searchControllerSearchDelay1Char = searchControllerSearchDelay1Char;
            _searchControllerSearchDelay2Char = searchControllerSearchDelay2Char;
            _searchControllerSearchDelay3Char = searchControllerSearchDelay3Char;
            _searchControllerSearchDelay4Char = searchControllerSearchDelay4Char;
            _searchControllerSearchDelay5Char = searchControllerSearchDelay5Char;
        }

        #endregion

        #region IShellConfigurationManager Members

        public bool ShowLogon { get { return _showLogon; } }

        public bool WorkflowDebugMode { get { return _workflowDebugMode; } }

        public string SearchControllerSearchDelay1Char
        {
            get { return _searchControllerSearchDelay1Char; }
        }

        public string SearchControllerSearchDelay2Char
        {
            get { return _searchControllerSearchDelay2Char; }
        }

        public string SearchControllerSearchDelay3Char
        {
            get { return _searchControllerSearchDelay3Char; }
        }

        public string SearchControllerSearchDelay4Char
        {
            get { return _searchControllerSearchDelay4Char; }
        }

        public string SearchControllerSearchDelay5Char
        {
            get { return _searchControllerSearchDelay5Char; }
        }

        public bool EnableHelpBuilder { get { return _enableHelpBuilder; } }

        public string AuthenticationDomainName { get { return _authenticationDomainName; } }

        #endregion

        #region Private Methods

        private static string GetValidPathFromRoot(string subFolder = null)
        {
            // Replaced by an empty string so Path.Combine gets no null argument; the root
            // application folder itself then becomes the result.
            if (subFolder == null)
                subFolder = string.Empty;

            // Joins local application data, the enterprise name, the application name and the
            // optional subfolder in that order. For example, the cache path ends with the
            // application-name folder followed by Cache.
            var rootPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) // ApplicationData if roaming
                                      , EnterpriseName
                                      , AppName
                                      , subFolder);
            var result = rootPath;
            // The probe file is used to prove that the folder can be written to.
            var testFilePath = Path.Combine(result, "__DeleteThisFile__");
            // Creating the folder and writing the empty probe file must both succeed. On success
            // the probe is deleted and the built path is returned; otherwise the user's temp
            // folder is returned in its place.
            if (TryToDoAnIoAction(() =>
            {
                if (!Directory.Exists(rootPath))
                    Directory.CreateDirectory(rootPath);
                File.WriteAllText(testFilePath, string.Empty);
            }))
                File.Delete(testFilePath);
            else
                result = Path.GetTempPath();
            return result;
        }

        private static string CreatePathIfNecessary(ref string path, string subFolder = null)
        {
            // The cached path is rebuilt when it was never set or when its folder no longer
            // exists, so a deleted folder is created again on the next access. The ref field
            // receives the new value.
            if (path == null || !Directory.Exists(path))
                path = GetValidPathFromRoot(subFolder);
            return path;
        }

        private static DirectoryInfo CreateFolderFromPathIfNecessary(string path, ref DirectoryInfo folder)
        {
            // Create a new folder if need
            if (folder != null)
                return folder;
            // Runs on the first call only: it wraps the path and creates the directory if it is
            // missing. Later calls return the cached object even if the path property has changed
            // since.
            folder = new DirectoryInfo(path);
            if (!folder.Exists)
                folder.Create();
            return folder;
        }
        #endregion

        #region IShellConfigurationManager Members

        #region Directories

        public string LoggerPath
        {
            get
            {
                // No subfolder is given, so logs go straight into the application root folder, or
                // into temp when that folder cannot be written.
                return CreatePathIfNecessary(ref _loggerPath);
            }
        }

        public DirectoryInfo LoggerFolder
        {
            get
            {
                // LoggerPath is evaluated before the cache check, so the existence test in
                // CreatePathIfNecessary runs on every access, even after the DirectoryInfo is
                // cached.
                return CreateFolderFromPathIfNecessary(LoggerPath, ref _loggerFolder);
            }
        }

        public string CachePath
        {
            get
            {
                // Uses the same root as the logger path with a Cache subfolder added.
                return CreatePathIfNecessary(ref _cachePath, "Cache");
            }
        }

        public DirectoryInfo CacheFolder
        {
            get
            {
                return CreateFolderFromPathIfNecessary(CachePath, ref _cacheFolder);
            }
        }
        #endregion
        #endregion
    }
}
