using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace Pharmacy.Presentation.Shell.Restarter
{
    /// <summary>
    /// Restarts an application through the restarter program: the restarter waits for the calling
    /// process to end, then starts the launcher when one is given, otherwise the application again.
    /// </summary>
    public static class ApplicationExtension
    {
        #region Constants

        /// <summary>
        /// Argument asking the restarter to say that a new version is coming.
        /// </summary>
        public const string NewVersionArgument = "NV";

        #endregion Constants

        #region Methods

        /// <summary>
        /// Starts the restarter (this assembly) for the current process.
        /// </summary>
        /// <param name="applicationPath">The application to start again.</param>
        /// <param name="arguments">Its arguments (may be null).</param>
        /// <param name="launcherPath">The launcher to start instead of the application (may be null).</param>
        /// <returns>True when the restarter started.</returns>
        public static bool RunRestarter(string applicationPath, string[] arguments, string launcherPath)
        {
            var restarterArguments = new List<string> { Process.GetCurrentProcess().Id.ToString(), applicationPath, launcherPath ?? string.Empty };
            restarterArguments.AddRange(arguments ?? new string[0]);

            try
            {
                using (Process.Start(new ProcessStartInfo(typeof(ApplicationExtension).Assembly.Location, JoinArguments(restarterArguments)) { UseShellExecute = false }))
                {
                    return true;
                }
            }
            catch (Win32Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The restarter's job: waits for the calling process to end, then starts the launcher
        /// when one is given, otherwise the application, with the application's arguments.
        /// </summary>
        /// <param name="restarterArguments">The caller's process id, the application path, the launcher path, then the application's arguments.</param>
        /// <returns>The started process.</returns>
        public static Process Restart(string[] restarterArguments)
        {
            try
            {
                using (var caller = Process.GetProcessById(int.Parse(restarterArguments[0])))
                {
                    caller.WaitForExit();
                }
            }
            catch (ArgumentException)
            {
                // The caller has already ended.
            }

            var filePath = string.IsNullOrEmpty(restarterArguments[2]) ? restarterArguments[1] : restarterArguments[2];
            return Process.Start(new ProcessStartInfo(filePath, JoinArguments(restarterArguments.Skip(3)))
            {
                WorkingDirectory = Path.GetDirectoryName(filePath),
                UseShellExecute = false
            });
        }

        private static string JoinArguments(IEnumerable<string> arguments)
        {
            return string.Join(" ", arguments.Select(argument => "\"" + argument + "\""));
        }

        #endregion Methods
    }
}
