/*
 * Controls Windows services and related setup tasks. It starts, stops and restarts a service by
 * name through ServiceController, changes a service's start type and failure recovery through the
 * sc command, and clears the ClickOnce application cache. The three service-control methods find
 * the service case-insensitively among the installed services and log and return when it is
 * missing. They also turn timeout and invalid-operation exceptions into error log entries instead
 * of throwing. StartService and StopService also return early when the service is not in the state
 * they act on.
 */
using System;
using System.Linq;
using System.ServiceProcess;
using Pharmacy.Setup.Client.Config.Helper;

namespace Pharmacy.Setup.Client.Config.Manager
{
    public static class WindowServiceManager
    {
        /// <summary>
        /// Starts only a Stopped service and waits up to timeoutMilliseconds for Running. A timeout
        /// is logged, and the service may still reach Running afterwards.
        /// </summary>
        public static void StartService(string serviceName, int timeoutMilliseconds = 5000)
        {
            PharmacySetupClientConfigLoggerHelper.Info($"Starting service: {serviceName}", typeof(ParametersManager));

            // Compares against ServiceName, not the display name, ignoring case.
            var service = ServiceController.GetServices().FirstOrDefault(s => s.ServiceName.Equals(serviceName, StringComparison.CurrentCultureIgnoreCase));
            if (service == null)
            {
                PharmacySetupClientConfigLoggerHelper.Info("Service not found", typeof(ParametersManager));
                return;
            }

            using (service)
            {
                // Any state other than Stopped, including StartPending or Paused, is treated as
                // already started.
                if (service.Status != ServiceControllerStatus.Stopped)
                {
                    PharmacySetupClientConfigLoggerHelper.Warn($"Service already started: {service.Status}", typeof(ParametersManager));
                    return;
                }

                try
                {
                    var timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds);

                    service.Start();
                    service.WaitForStatus(ServiceControllerStatus.Running, timeout);
                }
                catch (System.ServiceProcess.TimeoutException ex)
                {
                    PharmacySetupClientConfigLoggerHelper.Error($"Start operation time out: {ex.Message}", typeof(ParametersManager));
                }
                catch (InvalidOperationException ex)
                {
                    PharmacySetupClientConfigLoggerHelper.Error($"Start operation invalid: {ex.Message}", typeof(ParametersManager));
                }
            }
        }

        /// <summary>
        /// Mirrors StartService: acts only on a Running service and waits up to the timeout for
        /// Stopped.
        /// </summary>
        public static void StopService(string serviceName, int timeoutMilliseconds = 5000)
        {
            PharmacySetupClientConfigLoggerHelper.Info($"Stop service: {serviceName}", typeof(ParametersManager));

            var service = ServiceController.GetServices().FirstOrDefault(s => s.ServiceName.Equals(
            serviceName, StringComparison.CurrentCultureIgnoreCase));
            if (service == null)
            {
                PharmacySetupClientConfigLoggerHelper.Info("Service not found", typeof(ParametersManager));
                return;
            }

            using (service)
            {
                if (service.Status != ServiceControllerStatus.Running)
                {
                    PharmacySetupClientConfigLoggerHelper.Warn($"Service not running: {service.Status}", typeof(ParametersManager));
                    return;
                }

                try
                {
                    var timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds);

                    service.Stop();
                    service.WaitForStatus(ServiceControllerStatus.Stopped, timeout);
                }
                catch (System.ServiceProcess.TimeoutException ex)
                {
                    PharmacySetupClientConfigLoggerHelper.Error($"Start operation time out: {ex.Message}", typeof(ParametersManager));
                }
                catch (InvalidOperationException ex)
                {
                    PharmacySetupClientConfigLoggerHelper.Error($"Start operation invalid: {ex.Message}", typeof(ParametersManager));
                }
            }
        }

        /// <summary>
        /// Stops the service unless it is already Stopped, then starts it. Both waits share one
        /// timeout budget.
        /// </summary>
        public static void RestartService(string serviceName, int timeoutMilliseconds = 5000)
        {
            PharmacySetupClientConfigLoggerHelper.Info($"Restart service: {serviceName}", typeof(ParametersManager));

            var service = ServiceController.GetServices().FirstOrDefault(s => s.ServiceName.Equals(serviceName, StringComparison.CurrentCultureIgnoreCase));
            if (service == null)
            {
                PharmacySetupClientConfigLoggerHelper.Info("Service not found", typeof(ParametersManager));
                return;
            }

            using (service)
            {
                try
                {
                    // Elapsed time is measured with TickCount, so the start wait gets only the
                    // time the stop phase left over.
                    var tickCount = Environment.TickCount;
                    var timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds);
                    // A service that is already stopped is not stopped again; it is only started.
                    if (service.Status != ServiceControllerStatus.Stopped)
                        service.Stop();
                    // Returns at once when the service is already stopped. If the service does not
                    // stop in time, this throws the timeout exception and the start is skipped.
                    service.WaitForStatus(ServiceControllerStatus.Stopped, timeout);

                    var newTickCount = Environment.TickCount;
                    // E.g. a 5000 ms budget with a stop that took 1200 ms leaves 3800 ms for the
                    // start wait.
                    timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds - (newTickCount - tickCount));
                    service.Start();
                    service.WaitForStatus(ServiceControllerStatus.Running, timeout);
                }
                catch (System.ServiceProcess.TimeoutException ex)
                {
                    PharmacySetupClientConfigLoggerHelper.Error($"Start operation time out: {ex.Message}", typeof(ParametersManager));
                }
                catch (InvalidOperationException ex)
                {
                    PharmacySetupClientConfigLoggerHelper.Error($"Start operation invalid: {ex.Message}", typeof(ParametersManager));
                }
            }
        }

        /// <summary>
        /// Maps the start mode to an sc config value; any value not listed becomes "disabled". sc
        /// is launched without waiting or checking its exit code, so the result is always true.
        /// </summary>
        public static bool SetWindowsSvcStartMode(string serviceName, WindowServiceStartMode startMode)
        {
            bool result = true;

            string demandMode = string.Empty;
            switch (startMode)
            {
                case WindowServiceStartMode.Automatic:
                    demandMode = "auto";
                    break;
                case WindowServiceStartMode.AutomaticDelayed:
                    demandMode = "delayed-auto";
                    break;
                case WindowServiceStartMode.Manual:
                    demandMode = "demand";
                    break;
                default:
                    demandMode = "disabled";
                    break;
            }

            // sc requires the space after "start=".
            string arg = $"config {QuoteServiceName(serviceName)} start= {demandMode}";
            var psi = new System.Diagnostics.ProcessStartInfo("SC", arg)
            {
                CreateNoWindow = true,
                WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden
            };

            System.Diagnostics.Process.Start(psi);

            return result;
        }

        /// <summary>
        /// Sets three restart actions, each after restartAfterInMillisecond, with reset=0 for the
        /// failure counter; e.g. 60000 gives actions=restart/60000/restart/60000/restart/60000. As
        /// with the start mode, sc runs without being awaited and true is returned.
        /// </summary>
        public static bool SetWindowsSvcRecoveryMode(string serviceName, int restartAfterInMillisecond)
        {
            bool result = true;

            string arg = $"failure {QuoteServiceName(serviceName)} reset=0 actions=restart/{restartAfterInMillisecond}/restart/{restartAfterInMillisecond}/restart/{restartAfterInMillisecond}";
            var psi = new System.Diagnostics.ProcessStartInfo("SC", arg)
            {
                CreateNoWindow = true,
                WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden
            };

            System.Diagnostics.Process.Start(psi);

            return result;
        }

        /// <summary>
        /// Removes embedded quotes and wraps the name in quotes so it forms one sc argument, e.g.
        /// my"svc becomes "mysvc". Null becomes an empty quoted string.
        /// </summary>
        private static string QuoteServiceName(string serviceName)
        {
            return "\"" + (serviceName ?? string.Empty).Replace("\"", string.Empty) + "\"";
        }

        /// <summary>
        /// Runs dfshim's CleanOnlineAppCache through rundll32, blocks until it exits, and reports
        /// success only for exit code 0. If the process cannot be started, the exception propagates
        /// to the caller.
        /// </summary>
        public static bool ClearClickOnceCache()
        {
            int exitCode = 0;

            using (var process = new System.Diagnostics.Process())
            {
                var startInfo = process.StartInfo;
                startInfo.FileName = "rundll32";
                startInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                startInfo.Arguments = "dfshim CleanOnlineAppCache";

                process.Start();
                process.WaitForExit();
                exitCode = process.ExitCode;
            }

            return exitCode == 0;
        }
    }
}
