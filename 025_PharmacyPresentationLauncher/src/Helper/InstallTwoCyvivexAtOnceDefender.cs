/*
 * Keeps the launcher and the setup bootstrapper from running at the same time by looking for their
 * processes by name. GetExclusiveAccess polls up to three times, one second apart. It records
 * which conflicting process it saw in two static flags and a LockReason message, and returns
 * whether none was found. IsExclusiveAccessGrantsByMe later reads those flags, with an exception
 * for auto-update plus remote-content-only mode, and ReleaseMyExclusiveAccess clears them. The
 * flags describe only this process's last check; nothing is locked for other processes.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;

using Pharmacy.Presentation.Launcher.Manager;

// We must not execute either Launcher or Buildstrap at the same time
// If we try to Auto-Update with parameter AutoUpdate, it's ok

namespace Pharmacy.Presentation.Launcher.Helper {
    public static class InstallTwoCyvivexAtOnceDefender {
        /// <summary>
        /// To opt for minimal usage of resource de-activate is better to perform isolated actions 
        /// </summary>
        private static bool _pharmacySetupBootstrapperRunning;
        private static bool _pharmacyLauncherRunning;
        /// <summary>
        /// Gets if the actual process own the access securitized (grant)
        /// </summary>
        public static bool IsExclusiveAccessGrantsByMe {
            get {
                // If the Launcher parameters telling to auto update then you can start it
                if (ParametersManager.IsAutoUpdate && ParametersManager.IsRemoteContentOnly) {
                    // Requires both switches, and ParametersManager.Parse must have run first, or
                    // both properties are still false.
                    return true;
                }

                // If the Bootstrapper is running then you can't start Launcher
                if (_pharmacySetupBootstrapperRunning) {
                    return false;
                }

                // If the Launcher is running then you can't start Bootstrapper
                if (_pharmacyLauncherRunning) {
                    return false;
                }

                // If there is no conflict can start
                return true;
            }
        }
        /// <summary>
        /// If you can't be granted with exclusive access, the reason is stored to be displayed.
        /// </summary>
        public static string LockReason { get; set; }
        /// <summary>
        /// Call it to check from the application at starting step if you can start or not to prevent bad interaction on files manipulating.
        /// </summary>
        public static bool GetExclusiveAccess() {
            bool isAccessGranted = false;
            var conflicts = 0;

            // Will try to detect concurrent process
            while (!isAccessGranted && conflicts < 3) {
                // Process names are looked up without the .exe extension, as GetProcessesByName
                // expects, and only the first match supplies the PID.
                var processSetup = Process.GetProcessesByName(Path.GetFileNameWithoutExtension(ApplicationFileNameHelper.PharmacyBootstrapper)).FirstOrDefault();
                _pharmacySetupBootstrapperRunning = processSetup != null;
                if (_pharmacySetupBootstrapperRunning) {
                    LockReason = @"Process 'Pharmacy.Setup.Client.Bootstrapper.exe' detected. (PID : " + processSetup.Id + ")";
                }

                var currentProcessId = Process.GetCurrentProcess().Id;
                // The current process's own id is excluded, so a launcher conflicts only with
                // another launcher instance.
                var processLauncher = Process.GetProcessesByName(Path.GetFileNameWithoutExtension(ApplicationFileNameHelper.PharmacyLauncher)).FirstOrDefault(i => i.Id != currentProcessId);
                _pharmacyLauncherRunning = processLauncher != null;
                if (_pharmacyLauncherRunning) {
                    // When both processes are found, this message replaces the bootstrapper
                    // message.
                    LockReason = @"Process 'Pharmacy.Presentation.Launcher.exe' detected. (PID : " + processLauncher.Id + ")";
                }

                // Recomputed on every pass, so a conflicting process that exits during the wait
                // grants access on the next pass.
                isAccessGranted = !_pharmacySetupBootstrapperRunning && !_pharmacyLauncherRunning;

                if (!isAccessGranted) {
                    conflicts++;
                    // Example: with a conflict that never clears, passes 1 and 2 each sleep one
                    // second, and pass 3 raises conflicts to 3, which ends the loop and returns
                    // false after about two seconds.
                    if (conflicts < 3) {
                        Thread.Sleep(1000);
                        continue;
                    }
                }
            }

            return isAccessGranted;
        }

        /// <summary>
        /// Allow full access to the first next application comming, the actual one should close or run isolated action and then requalifier to restore full cycle.
        /// </summary>
        public static void ReleaseMyExclusiveAccess() {
            // Affects only this process's flags; other processes still detect this one by name
            // until it exits.
            _pharmacySetupBootstrapperRunning = false;
            _pharmacyLauncherRunning = false;
        }
    }
}
