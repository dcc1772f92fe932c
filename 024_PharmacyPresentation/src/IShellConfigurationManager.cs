using System.IO;

namespace Pharmacy.Presentation
{
    /// <summary>
    /// Read-only shell settings that are exposed to the presentation layer.
    /// </summary>
    public interface IShellConfigurationManager
    {
        /// <summary>
        /// Gets a value indicating whether [logon allowed].
        /// </summary>
        /// <value><c>true</c> if [logon allowed]; otherwise, <c>false</c>.</value>
        bool ShowLogon { get; }

        /// <summary>
        /// Gets a value indicating whether [workflow debug mode].
        /// </summary>
        /// <value><c>true</c> if [workflow debug mode]; otherwise, <c>false</c>.</value>
        bool WorkflowDebugMode { get; }

        /// <summary>
        /// Gets the name of the authentication domain.
        /// </summary>
        /// <value>The name of the authentication domain.</value>
        string AuthenticationDomainName { get; }

        /// <summary>
        /// Gets a value indicating whether [help builder].
        /// </summary>
        /// <value><c>true</c> if [help builder]; otherwise, <c>false</c>.</value>
        bool EnableHelpBuilder { get; }

        /// <summary>
        /// Gets the search controller search delay1 char.
        /// </summary>
        string SearchControllerSearchDelay1Char { get; }

        /// <summary>
        /// Gets the search controller search delay2 char.
        /// </summary>
        string SearchControllerSearchDelay2Char { get; }

        /// <summary>
        /// Gets the search controller search delay3 char.
        /// </summary>
        string SearchControllerSearchDelay3Char { get; }

        /// <summary>
        /// Gets the search controller search delay4 char.
        /// </summary>
        string SearchControllerSearchDelay4Char { get; }

        /// <summary>
        /// Gets the search controller search delay5 char.
        /// </summary>
        string SearchControllerSearchDelay5Char { get; }

        /// <summary>
        /// Gets the logger path.
        /// </summary>
        /// <value>The logger path.</value>
        string LoggerPath { get; }

        /// <summary>
        /// Gets the logger folder.
        /// </summary>
        /// <value>The logger folder.</value>
        DirectoryInfo LoggerFolder { get; }

        /// <summary>
        /// Gets the cache path.
        /// </summary>
        /// <value>The cache path.</value>
        string CachePath { get; }

        /// <summary>
        /// Gets the cache folder.
        /// </summary>
        /// <value>The cache folder.</value>
        DirectoryInfo CacheFolder { get; }
    }
}
