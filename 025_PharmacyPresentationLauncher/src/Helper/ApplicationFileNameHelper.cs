/*
 * Lists the client's executable, configuration and library file names, and builds their full paths
 * from a base directory that is computed once from the launcher's own location. The path
 * properties combine BaseDirectory with a name on every read.
 */
using System.IO;

namespace Pharmacy.Presentation.Launcher.Helper {
    /// <summary>
    /// List of official application filenames.
    /// </summary>
    public static class ApplicationFileNameHelper {
        public const string PharmacyLauncher = "Pharmacy.Presentation.Launcher.exe";
        public const string PharmacyBootstrapper = "Pharmacy.Setup.Client.Bootstrapper.exe";
        public const string PharmacyClientConfig = "Pharmacy.Setup.Client.Config.exe";
        public const string PharmacyShell = "Pharmacy.Presentation.Shell.exe";
        public const string PharmacyShellConfig = "Pharmacy.Presentation.Shell.exe.config";
        public const string PharmacyInfra = "Pharmacy.Presentation.dll";
        /// <summary>
        /// Contains a wildcard, so it matches a set of files rather than naming a single file.
        /// </summary>
        public const string EoBrowser = "eowp.*";

        /// <summary>
        /// Cached after the first computation and recomputed only while null or empty.
        /// </summary>
        private static string _baseDirectory;

        /// <summary>
        /// Gets the base directory of the application files.
        /// </summary>
        public static string BaseDirectory {
            get {
                // Example: with an application base of C:\App\bin\, appending ".." and normalising
                // through the Uri gives C:\App\, and GetDirectoryName drops the trailing
                // separator, giving C:\App.
                if (string.IsNullOrEmpty(_baseDirectory))
                    _baseDirectory = Path.GetDirectoryName(Path.GetFullPath(new System.Uri(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "..")).LocalPath));
                return _baseDirectory;
            }
        }

        /// <summary>
        /// Gets the full path of the Pharmacy Shell executable file.
        /// </summary>
        public static string PharmacyShellFilePath => Path.Combine(BaseDirectory, PharmacyShell);

        /// <summary>
        /// Gets the full path of the Pharmacy Shell configuration file.
        /// </summary>
        public static string PharmacyShellConfigFilePath => Path.Combine(BaseDirectory, PharmacyShellConfig);

        /// <summary>
        /// Gets the full path of the Pharmacy Client configuration file.
        /// </summary>
        public static string PharmacyClientConfigFilePath => Path.Combine(BaseDirectory, PharmacyClientConfig);

        /// <summary>
        /// Gets the full path of the Pharmacy Infra library file.
        /// </summary>
        public static string PharmacyInfraFilePath => Path.Combine(BaseDirectory, PharmacyInfra);
    }
}
