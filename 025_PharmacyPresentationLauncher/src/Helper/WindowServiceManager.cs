/*
 * Stops and starts Windows services by name, and kills running processes by name, logging each
 * step. The service methods look the service up case-insensitively among all installed services
 * and act only when its current state allows the change. They then wait up to the given timeout
 * for the target state. Timeouts, invalid operations and failed kills are logged but not rethrown,
 * so callers get no signal of success and must check the state themselves if it matters.
 */
using System;
using System.ServiceProcess;
using System.Diagnostics;
using System.Linq;

namespace Pharmacy.Presentation.Launcher.Helper
{
    public static class WindowServiceManager
    {
        public static void StopService(string serviceName, int timeoutMilliseconds = 5000)
        {
            LauncherLoggerHelper.Info($"Stop service: {serviceName}", typeof(WindowServiceManager));
            // Matching uses current-culture, case-insensitive comparison; an uninstalled service
            // returns after a log line, without an exception.
            ServiceController service = ServiceController.GetServices().FirstOrDefault(s => s.ServiceName.Equals(serviceName, StringComparison.CurrentCultureIgnoreCase));
            if (service == null)
            {
                LauncherLoggerHelper.Info("Service not found", typeof(WindowServiceManager));
                return;
            }
            using (service)
            {
                // Only a Running service is stopped; any other state, such as Paused or
                // StopPending, is just logged.
                if (service.Status != ServiceControllerStatus.Running)
                {
                    LauncherLoggerHelper.Warn($"Service not running: {service.Status}", typeof(WindowServiceManager));
                    return;
                }
                try
                {
                    // The default of 5000 gives a five-second wait.
                    TimeSpan timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds);
                    service.Stop();
                    // WaitForStatus throws TimeoutException if the state is not reached in time,
                    // and the service may still stop afterwards.
                    service.WaitForStatus(ServiceControllerStatus.Stopped, timeout);
                }
                catch (System.ServiceProcess.TimeoutException timeoutException)
                {
                    LauncherLoggerHelper.Error($"Start operation time out: {timeoutException.Message}", typeof(WindowServiceManager));
                }
                catch (System.InvalidOperationException invalidOperationException)
                {
                    LauncherLoggerHelper.Error($"Start operation invalid: {invalidOperationException.Message}", typeof(WindowServiceManager));
                }
            }
        }

        public static void KillInstances(string applicationName)
        {
            try
            {
                LauncherLoggerHelper.Info($"Kill all available instance (if any): {applicationName}", typeof(WindowServiceManager));
                // applicationName must be a process name without extension, e.g.
                // "Pharmacy.Presentation.Shell"; no match gives an empty array and nothing is
                // killed.
                var processes = Process.GetProcessesByName(applicationName);
                if (processes.Length != 0)
                {
                    LauncherLoggerHelper.Info($"Found {processes.Length} instance(s) of application {applicationName}", typeof(WindowServiceManager));
                }
                foreach (var process in processes)
                {
                    try
                    {
                        LauncherLoggerHelper.Info($"Kill process: {process.ProcessName}", typeof(WindowServiceManager));
                        // Kill ends the process without letting it close and returns without
                        // waiting, so the process may still be alive briefly.
                        process.Kill();
                    }
                    catch (Exception e)
                    {
                        // A failure on one process is logged, and the loop moves on to the next.
                        LauncherLoggerHelper.Error($"Failed to kill process: {e}", typeof(WindowServiceManager));
                    }
                }
            }
            catch (Exception e)
            {
                LauncherLoggerHelper.Error($"Failed to get process info: {e}", typeof(WindowServiceManager));
            }
        }

        public static void StartService(string serviceName, int timeoutMilliseconds = 5000)
        {
            LauncherLoggerHelper.Info($"Starting service: {serviceName}", typeof(WindowServiceManager));
            ServiceController service = ServiceController.GetServices().FirstOrDefault(s => s.ServiceName.Equals(serviceName, StringComparison.CurrentCultureIgnoreCase));
            if (service == null)
            {
                LauncherLoggerHelper.Info($"Service not found", typeof(WindowServiceManager));
                return;
            }
            using (service)
            {
                // Only a Stopped service is started; StartPending, Running or Paused just log a
                // warning.
                if (service.Status != ServiceControllerStatus.Stopped)
                {
                    LauncherLoggerHelper.Warn($"Service already started: {service.Status}", typeof(WindowServiceManager));
                    return;
                }

                try
                {
                    TimeSpan timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds);
                    service.Start();
                    // As with stopping, a timeout only means the state was not seen within the
                    // wait.
                    service.WaitForStatus(ServiceControllerStatus.Running, timeout);
                }
                catch (System.ServiceProcess.TimeoutException timeoutException)
                {
                    LauncherLoggerHelper.Error($"Start operation time out: {timeoutException.Message}", typeof(WindowServiceManager));
                }
                catch (System.InvalidOperationException invalidOperationException)
                {
                    LauncherLoggerHelper.Error($"Start operation invalid: {invalidOperationException.Message}", typeof(WindowServiceManager));
                }
            }
        }
    }
}
