/*
 * An immutable pair of version strings, one local and one remote, set only through the
 * constructor; the strings are stored as given, with no parsing or comparison.
 */
namespace Pharmacy.Presentation.Launcher.Model {
    public class VersionInfo {
        public VersionInfo(string localVersion, string remoteVersion) {
            this.LocalVersion = localVersion;
            this.RemoteVersion = remoteVersion;
        }

        /// <summary>
        /// Gets the local version.
        /// </summary>
        /// <value>The local version.</value>
        public string LocalVersion { get; private set; }
        /// <summary>
        /// Gets the remote version.
        /// </summary>
        /// <value>The remote version.</value>
        public string RemoteVersion { get; private set; }
    }
}
