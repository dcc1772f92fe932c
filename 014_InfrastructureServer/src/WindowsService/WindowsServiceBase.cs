/*
 * Hosts a set of server services in a Windows service process, run either by the service control
 * manager or from a console. OnStart hands the real start-up to a background worker, which
 * configures the container, picks services from app settings and the cache mode, and starts them.
 * It then launches a watchdog worker, a maintenance worker (cache mode only) and a memory worker.
 * When the watchdog loop ends, its completion handler stops every service and exits the process.
 * The maintenance worker stops services and writes offline pages into IIS folders during
 * configured maintenance windows, then undoes both afterwards. The workers share the _running flag
 * and the _serverServices list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using System.Threading;
using System.Xml.Linq;
using Infrastructure.Common;
using Infrastructure.Common.Log;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Constant;
using Infrastructure.DataContract.Enum;
using Infrastructure.Interface;
using Infrastructure.Cache.Redis;
using Infrastructure.Proxy;
using Unity;
using Microsoft.Practices.Unity.Configuration;
using Microsoft.Practices.Unity.InterceptionExtension;
using Microsoft.Web.Administration;
using System.ServiceProcess;
using System.Configuration;
using ConfigurationProperty = Infrastructure.DataContract.Enum.ConfigurationProperty;
using Infrastructure.Common.Interfaces;
using Infrastructure.Common.Helpers;
using Infrastructure.Server.Services;
using Infrastructure.Server.Resources;
using System.Text;

namespace Infrastructure.Server.WindowsService
{
    using ServiceBase = System.ServiceProcess.ServiceBase;

    public abstract class WindowsServiceBase : ServiceBase
    {
        /// <summary>
        /// Cached result of reading EnableWindowsServiceLog: null until the first read, then kept
        /// for the life of the process.
        /// </summary>
        private bool? IsWSLogActive;
        /// <summary>
        /// Created only when logging is enabled; MakeLog checks it for null, so messages are
        /// dropped while it is unset.
        /// </summary>
        private GenericFileLogWriter _wsLogWriter;
        /// <summary>
        /// Set true only after every selected service has started, and false after OnStop stops
        /// them. The memory and maintenance loops run while it is true, and the restart completion
        /// handler reads it to choose its message.
        /// </summary>
        private bool _running;
        /// <summary>
        /// 300000 ms is five minutes. It serves as the maintenance poll interval, the lead time
        /// before a maintenance start and the pause after stopping services.
        /// </summary>
        private const int FiveMinutesOffset = 300000;
        /// <summary>
        /// While a file of this name exists in an ASP.NET application folder, IIS serves it instead
        /// of the application.
        /// </summary>
        private const string OfflineFileName = "app_offline.htm";
        /// <summary>
        /// Static, and overwritten by every constructor call, so Name, DisplayName and
        /// ServiceDescription always reflect the most recently constructed instance.
        /// </summary>
        public static string WindowsServicePrefixName = "EmptyName";

        /// <summary>
        /// True from the moment StopServicesOnMaintenance stops the services until
        /// StartServicesAfterMaintenance restarts them. It keeps either step from running twice in
        /// a row.
        /// </summary>
        private bool CurrentlyOnMaintenance;

        /// <summary>
        /// Identifies whose status is read in IsUserAskToRestartWindowsService; Guid.Empty turns
        /// that restart check off.
        /// </summary>
        protected abstract Guid ExternalProvider { get; }

        /// <summary>
        /// Example: a prefix of "Billing" gives "Billing.WindowsService". The constructor assigns
        /// it to ServiceName.
        /// </summary>
        public static string Name
        {
            get
            {
                return WindowsServicePrefixName + ".WindowsService";
            }
        }

        public static string DisplayName
        {
            get
            {
                return "SYRAFEN " + WindowsServicePrefixName + " service";
            }
        }

        public static string ServiceDescription
        {
            get
            {
                return WindowsServicePrefixName + "'s Server service";
            }
        }

        private readonly BackgroundWorker _startServiceThread = new BackgroundWorker();

        /// <summary>
        /// Filled once at start-up. Services are started, stopped and maintenance-cycled in list
        /// order.
        /// </summary>
        private readonly List<IPharmacyServerService> _serverServices = new List<IPharmacyServerService>();
        private readonly BackgroundWorker _restartWindowsServiceThread = new BackgroundWorker();

        private readonly BackgroundWorker _maintenanceThread = new BackgroundWorker();

        private readonly BackgroundWorker _manageMemoryThread = new BackgroundWorker();

        /// <summary>
        /// Holds the status UniqueId from the first successful read. A later read returning a
        /// different id signals a restart request.
        /// </summary>
        private Guid LastestStatusUniqueId = Guid.Empty;

        /// <summary>
        /// Sets the static prefix before reading Name, so ServiceName is correct before the SCM or
        /// DoMain uses this instance.
        /// </summary>
        public WindowsServiceBase(string windowsServicePrefixName)
        {
            WindowsServicePrefixName = windowsServicePrefixName;
            ServiceName = Name;
        }

        /// <summary>
        /// Entry point for derived services. Console mode is chosen when a debugger is attached or
        /// any argument equals /CONSOLE, ignoring case. It calls OnStart, blocks on Console.Read
        /// until input arrives, then calls OnStop. Otherwise the instance is handed to the service
        /// control manager.
        /// </summary>
        public static void DoMain<T>(string[] args) where T : WindowsServiceBase, new()
        {
            try
            {
                // Hooked before T is constructed, so exceptions escaping the background workers
                // are also reported. Exceptions thrown here, including by T's constructor, fall to
                // the catch below.
                AppDomain.CurrentDomain.UnhandledException += UnhandledException;

                var service = new T();
                if (Debugger.IsAttached || args.Any(i => string.Equals(i, "/CONSOLE", StringComparison.OrdinalIgnoreCase)))
                {
                    service.OnStart(args);
                    Console.WriteLine("Press Enter key to stop program");
                    Console.Read();
                    service.OnStop();
                }
                else
                {
                    ServiceBase.Run(service);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);

                ExceptionHelper.ManageExceptionSync(ex, ErrorCode.WindowsServiceUnknownError, null);
            }
        }

        /// <summary>
        /// Only Exception objects are logged and reported; any other thrown object is ignored.
        /// </summary>
        protected static void UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            var ex = e.ExceptionObject as Exception;
            if (ex != null)
            {
                Console.WriteLine("UnhandledException : " + ex.ToString());
                MessageLogger.Send("UnhandledException : " + ex.ToString());
                ExceptionHelper.ManageExceptionSync(ex, ErrorCode.WindowsServiceUnknownError, null);
            }
        }

        /// <summary>
        /// Subscribed to each service just before it starts. It forwards the error code and user
        /// context carried by the service's own event args.
        /// </summary>
        private static void Service_ExceptionHandler(object sender, ExceptionEventHandlerArgs e)
        {
            Console.WriteLine("Service_ExceptionHandler : " + e.Exception.ToString());
            MessageLogger.Send("Service_ExceptionHandler : " + e.Exception.ToString());
            ExceptionHelper.ManageException(e.Exception, e.ErrorCode, e.UserContext);
        }

        /// <summary>
        /// Start-up runs on a background worker, so OnStart returns without waiting for the
        /// container, the connectivity check or the services.
        /// </summary>
        protected override void OnStart(string[] args)
        {
            MessageLogger.Send("On start.");

            base.OnStart(args);
            StartLogger();

            // With an out-of-date assembly no worker is started and the process stays idle. OnStop
            // makes the same check and returns early.
            if (AssemblyCompileDateHelper.IsAssemblyOutOfDate)
            {
                Console.WriteLine("The assembly version is out of date.");
                MessageLogger.Send("The assembly version is out of date.");
                return;
            }

            _startServiceThread.DoWork += StartServiceThreadOnDoWork;
            _startServiceThread.RunWorkerAsync();
        }

        protected override void OnStop()
        {
            MessageLogger.Send("On stop.");

            base.OnStop();

            if (AssemblyCompileDateHelper.IsAssemblyOutOfDate)
                return;

            // Skipped when start-up never completed, because _running is only set after all
            // services started.
            if (_running)
            {
                foreach (var service in _serverServices)
                {
                    Console.WriteLine(string.Format("Stoping {0}.", GetTypeName(service)));
                    MessageLogger.Send(string.Format("Stoping {0}.", GetTypeName(service)));
                    service.Stop();
                }
                // Clearing the flag ends the memory and maintenance loops after their current
                // sleep.
                _running = false;
            }
        }


        /// <summary>
        /// Override to register types. It is the first call on the start-up worker, before any
        /// service getter runs; the base only logs.
        /// </summary>
        protected virtual void ConfigureContainer()
        {
            MessageLogger.Send("Configure container.");
        }

        /// <summary>
        /// The three group getters return empty arrays by default, so a derived class supplies only
        /// the groups it runs.
        /// </summary>
        protected virtual IPharmacyServerService[] GetUtilityServerServices()
        {
            return new IPharmacyServerService[] { };
        }

        protected virtual IPharmacyServerService[] GetWebServerServices()
        {
            return new IPharmacyServerService[] { };
        }

        protected virtual IPharmacyServerService[] GetUssServices()
        {
            return new IPharmacyServerService[] { };
        }

        protected virtual IPharmacyServerService GetMonitoringService()
        {
            return null;
        }

        /// <summary>
        /// Without the cache, this and IsUtilityServer both return true, so one process runs both
        /// groups. With the cache, ServerConfigurationType "WebServer" selects web only; any other
        /// value, or none, selects utility only.
        /// </summary>
        protected static bool IsWebServer()
        {
            if (!RedisConnectionHelper.IsUsingCache())
                return true;
            return ConfigurationManager.AppSettings["ServerConfigurationType"] == "WebServer";
        }

        protected static bool IsUtilityServer()
        {
            if (!RedisConnectionHelper.IsUsingCache())
                return true;
            return ConfigurationManager.AppSettings["ServerConfigurationType"] != "WebServer";
        }

        /// <summary>
        /// A missing or unparsable setting gives false.
        /// </summary>
        private bool IsUssServer()
        {
            string value = ConfigurationManager.AppSettings["CyvivexSharedServicesEnabled"];
            bool result;
            if(value != null && bool.TryParse(value, out result))
            {
                return result;
            }
            return false;
        }

        /// <summary>
        /// For NetTcpDataProcessing&lt;X&gt; the log shows X's name rather than the generic type's;
        /// other services show their runtime type name.
        /// </summary>
        private string GetTypeName(IPharmacyServerService serverService)
        {
            var type = serverService.GetType();
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(NetTcpDataProcessing<>) && type.GenericTypeArguments != null && type.GenericTypeArguments.Any())
                return type.GenericTypeArguments[0].Name;

            return type.Name;
        }

        private void LogWindowServiceStarted()
        {
            var startMessage = ServiceName + " started.";
            Console.WriteLine(startMessage);
            MessageLogger.Send(startMessage);
            ExceptionHelper.ManageTraceLog(startMessage, ErrorCode.WindowsServiceStarted, null);
        }

        /// <summary>
        /// A copy of the list taken after selection. Later changes to _serverServices are not
        /// reflected in it.
        /// </summary>
        public static List<IPharmacyServerService> ServerServicesList { get; private set; }

        /// <summary>
        /// The order is: container, connectivity wait, watchdog, service selection, service start,
        /// then the maintenance and memory workers. Any exception aborts the whole sequence, is
        /// reported, and ends the process with exit code 0.
        /// </summary>
        private void StartServiceThreadOnDoWork(object sender, DoWorkEventArgs doWorkEventArgs)
        {
            try
            {
                ConfigureContainer();

                // Waits at most 30 seconds. The result is ignored, so start-up continues even if
                // the check never succeeds.
                SpinWait.SpinUntil(InternetConnexionStatus.IsOnLine, TimeSpan.FromSeconds(30));
                LogWindowServiceStarted();

                // The watchdog starts before any service. When its loop returns,
                // OnRestartWindowsServiceThreadCompleted stops the services and exits.
                _restartWindowsServiceThread.DoWork += OnRestartWindowsServiceThread;
                _restartWindowsServiceThread.RunWorkerAsync();
                _restartWindowsServiceThread.RunWorkerCompleted += OnRestartWindowsServiceThreadCompleted;

                // When the shared-services setting is true, only GetUssServices is used. Otherwise
                // the utility and web groups are chosen by the cache mode, and both are chosen
                // without the cache.
                if (!IsUssServer())
                {
                    if (IsUtilityServer())
                        _serverServices.AddRange(GetUtilityServerServices());

                    if (IsWebServer())
                        _serverServices.AddRange(GetWebServerServices());
                }
                else
                {
                    _serverServices.AddRange(GetUssServices());
                }

                // The monitoring service, if any, is added last in every mode.
                var monitoringService = GetMonitoringService();
                if (monitoringService != null)
                    _serverServices.Add(monitoringService);

                ServerServicesList = new List<IPharmacyServerService>(_serverServices.ToArray());

                foreach (var service in _serverServices)
                {
                    Console.WriteLine(string.Format("Starting {0}.", GetTypeName(service)));
                    MessageLogger.Send(string.Format("Starting {0}.", GetTypeName(service)));
                    // Subscribing before Start means errors raised during Start already reach
                    // Service_ExceptionHandler.
                    service.ExceptionHandler += Service_ExceptionHandler;
                    service.Start();
                }
                // Reached only if every Start returned. A throwing Start sends control to the
                // catch, which exits the process.
                _running = true;

                if (RedisConnectionHelper.IsUsingCache())
                {
                    // Call maintenance thread when using cache
                    _maintenanceThread.DoWork += OnMaintenanceThread;
                    _maintenanceThread.RunWorkerAsync();
                }

                // The memory loop reads _running, so it starts only after the flag is set.
                _manageMemoryThread.DoWork += OnManageMemory;
                _manageMemoryThread.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);
                MessageLogger.Send("StartServiceThreadOnDoWork exception : " + ex.ToString());
                ExceptionHelper.ManageExceptionSync(ex, ErrorCode.WindowsServiceUnknownError, null);
                Environment.Exit(0);
            }
        }

        /// <summary>
        /// Sleeps 5 seconds per pass; 24 passes is 120 seconds between checks. The loop ends only
        /// through a break. Exceptions are reported and the loop continues, so a failing check
        /// never stops the watchdog.
        /// </summary>
        private void OnRestartWindowsServiceThread(object sender, DoWorkEventArgs e)
        {
            var i = 0;
            // Baseline date for IsWindowsResourcesAreTooHigh's day-change test.
            CurrentLocalDate = DateTime.Now;
            while (true)
            {
                try
                {
                    Thread.Sleep(5000);

                    // Each two minutes, check if to stop windows service
                    i++;
                    if (i >= 24)
                    {
                        i = 0;

                        // Checked in order, and the first true ends the loop. A true result from a
                        // later check is not evaluated once an earlier one fires.
                        if (IsUserAskToRestartWindowsService())
                            break;

                        if (IsWindowsResourcesAreTooHigh())
                            break;

                        if (IsRestartWindowsServiceOnSpecificConditions())
                            break;
                    }
                }
                catch (Exception ex)
                {
                    MessageLogger.Send("OnRestartWindowsServiceThread exception : " + ex.ToString());
                    ExceptionHelper.ManageExceptionSync(ex, ErrorCode.WindowsServiceUnknownError, null);
                }
            }
        }

        private DateTime CurrentLocalDate { get; set; }

        private int InitialHandleCount { get; set; }

        /// <summary>
        /// Derived classes return true to request a restart. It is checked every two minutes.
        /// </summary>
        protected virtual bool IsRestartWindowsServiceOnSpecificConditions()
        {
            return false;
        }

        /// <summary>
        /// Check if Windows resources (ex : handles) usage are too high.
        /// </summary>
        /// <returns>Return true if resources usage too high and need to restart Windows service.</returns>
        private bool IsWindowsResourcesAreTooHigh()
        {
            // Skipped in cache mode. Otherwise the handle count is compared only on the first
            // check after the local date changes, because every call that does not return true
            // resets CurrentLocalDate to now.
            if (RedisConnectionHelper.IsUsingCache())
                return false;

            if (DateTime.Now.Date > CurrentLocalDate.Date)
            {
                decimal percentageRatio = GeHandlesPercentageRatio();
                var currentHandleCount = Process.GetCurrentProcess().HandleCount;

                // Example: a baseline of 2,000 handles with the default ratio of 3.0 triggers a
                // restart once the current count exceeds 6,000. A ratio of 1 or less, or a
                // baseline not yet captured, disables the test.
                if (percentageRatio > 1 && InitialHandleCount > 0 && currentHandleCount > Math.Ceiling((InitialHandleCount * percentageRatio)))
                {
                    string message = string.Format("Windows resources are too high for {0} (Initial handle count {1}, Current handle count {2})",
                        Name,
                        ToStringWithGroupSeparator(InitialHandleCount),
                        ToStringWithGroupSeparator(currentHandleCount));

                    Console.WriteLine(message);
                    MessageLogger.Send(message);

                    ExceptionHelper.ManageExceptionSync(new Exception(message), ErrorCode.WindowsServiceUnknownError, null);

                    return true;
                }
            }

            CurrentLocalDate = DateTime.Now;
            // The baseline is captured on the first check, about two minutes after the watchdog
            // starts, not at process start.
            if (InitialHandleCount <= 0)
                InitialHandleCount = Process.GetCurrentProcess().HandleCount;
            return false;
        }

        /// <summary>
        /// The setting is an integer percentage: "250" gives 2.5. A missing, empty or non-integer
        /// value such as "1.5" gives the default of 3.0, that is 300%.
        /// </summary>
        private decimal GeHandlesPercentageRatio()
        {
            string handlesPercentageRatio = ConfigurationManager.AppSettings["HandlesPercentageRatio"];
            int handlesPercentageRatioValue;

            if (!string.IsNullOrEmpty(handlesPercentageRatio) && int.TryParse(handlesPercentageRatio, out handlesPercentageRatioValue))
                return handlesPercentageRatioValue / (decimal)100;

            return 30 / (decimal)10;
        }

        /// <summary>
        /// The client is resolved from the container on every call. The first non-null status only
        /// records its UniqueId and returns false. Any later status with a different id returns
        /// true, and the stored id is never updated.
        /// </summary>
        private bool IsUserAskToRestartWindowsService()
        {
            if (ExternalProvider == Guid.Empty)
                return false;

            ExternalProviderStatusDataContract externalProviderStatusDC = GlobalContainer.Unity.Resolve<IPharmacyCdmServiceSimpleClient>().ReadExternalProviderStatus(ExternalProvider);

            if (externalProviderStatusDC == null)
                return false;

            if (LastestStatusUniqueId == Guid.Empty)
            {
                LastestStatusUniqueId = externalProviderStatusDC.UniqueId;
            } else if (LastestStatusUniqueId != externalProviderStatusDC.UniqueId)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Runs when the watchdog loop returns. The message differs depending on whether the
        /// services were marked running. Errors from logging or OnStop are swallowed, so the
        /// one-second pause and process exit happen in every case.
        /// </summary>
        private void OnRestartWindowsServiceThreadCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Cancelled || !_running)
                {
                    Console.WriteLine(string.Format("Restarting {0}, even if not running.", Name));
                    MessageLogger.Send(string.Format("Restarting {0}, even if not running.", Name));
                    ExceptionHelper.ManageExceptionSync(new Exception(string.Format("Restarting {0}, even if not running.", Name)), ErrorCode.WindowsServiceUnknownError, null);
                }
                else
                {
                    Console.WriteLine(string.Format("Restarting {0}.", Name));
                    MessageLogger.Send(string.Format("Restarting {0}.", Name));
                    ExceptionHelper.ManageExceptionSync(new Exception(string.Format("Restarting {0}.", Name)), ErrorCode.WindowsServiceUnknownError, null);
                }

                OnStop();
            }
            catch { }

            Thread.Sleep(1000);

            Environment.Exit(0);
        }

        /// <summary>
        /// Wiring happens only when EnableWindowsServiceLog is true. Both plain string messages and
        /// SignalRLog messages are routed to MakeLog, and the writer also receives the enable check
        /// as a delegate.
        /// </summary>
        private void StartLogger()
        {
            try
            {
                if (IsLogActiveFromAppConfig())
                {
                    _wsLogWriter = new GenericFileLogWriter(Name, IsLogActiveFromAppConfig);

                    MessageLogger.Register<string>(logMessage =>
                        {
                            MakeLog(logMessage);
                        });
                    MessageLogger.Register<SignalRLog>(log =>
                    {
                        MakeLog(log.Message);
                    });
                    MessageLogger.Send(Name + " Log");
                }
            }
            catch //Do not try to log exceptions, it could create a windows service restart
            { }
        }

        private bool IsLogWriterCreated
        {
            get
            {
                return _wsLogWriter != null;
            }
        }

        /// <summary>
        /// Console output also depends on the writer, so a disabled log writes nothing from here.
        /// </summary>
        private void MakeLog(string logMessage)
        {
            if (IsLogWriterCreated)
            {
                _wsLogWriter.Write(logMessage);
                Console.WriteLine(logMessage);
            }
        }

        /// <summary>
        /// Reads the setting once. A missing or unparsable value caches false, as does any
        /// exception.
        /// </summary>
        private bool IsLogActiveFromAppConfig()
        {
            try
            {
                if (!IsWSLogActive.HasValue)
                {
                    var isLogActive = ConfigurationManager.AppSettings["EnableWindowsServiceLog"];
                    bool isValueBool = false;
                    if (isLogActive != null)
                    {
                        bool.TryParse(isLogActive, out isValueBool);
                    }
                    IsWSLogActive = isValueBool;
                }
            }
            catch //Do not try to log exceptions, it could create a windows service restart
            {
                IsWSLogActive = false;
            }

            return IsWSLogActive.Value;
        }

        /// <summary>
        /// Polls every 5 seconds, and every 6 hours by UTC time it forces a full collection and
        /// finalizers, then logs before-and-after figures. The loop ends once _running is false.
        /// </summary>
        private void OnManageMemory(object sender, DoWorkEventArgs e)
        {
            var nextEventTime = DateTime.UtcNow.AddHours(6);
            while (_running)
            {
                try
                {
                    if (DateTime.UtcNow > nextEventTime)
                    {
                        // Execute again after 6 hours
                        nextEventTime = DateTime.UtcNow.AddHours(6);

                        Process.GetCurrentProcess().Refresh();

                        // Measured before the collection so that the logged differences show what
                        // was freed; the working set is divided by 1024 to give KB.
                        var previousHandleCount = Process.GetCurrentProcess().HandleCount;
                        var previousMemory = Process.GetCurrentProcess().WorkingSet64 / 1024;

                        // Run Garbage Collection
                        GC.Collect();
                        GC.WaitForPendingFinalizers();

                        var currentHandleCount = Process.GetCurrentProcess().HandleCount;
                        var threadsCount = Process.GetCurrentProcess().Threads.Count;
                        var currentMemory = Process.GetCurrentProcess().WorkingSet64 / 1024;

                        // The "cleaned" figures are simple differences and are negative if the
                        // counts grew during the collection.
                        MessageLogger.Send(string.Format("{0} Manage memory ({1} handles, {2} threads, Memory {3} KB){4}{4}{5} handles cleaned, {6} KB memory cleaned.",
                            ServiceName,
                            ToStringWithGroupSeparator(currentHandleCount),
                            ToStringWithGroupSeparator(threadsCount),
                            ToStringWithGroupSeparator(currentMemory),
                            Environment.NewLine,
                            ToStringWithGroupSeparator(previousHandleCount - currentHandleCount),
                            ToStringWithGroupSeparator(previousMemory - currentMemory)));
                    }
                    Thread.Sleep(5000);
                }
                catch (Exception ex)
                {
                    ExceptionHelper.ManageException(ex, ErrorCode.WindowsServiceUnknownError, null);
                }
            }
        }

        /// <summary>
        /// The invariant number format is read-only, so a clone is changed instead. The result does
        /// not depend on machine culture. Example: 1234567 becomes "1 234 567".
        /// </summary>
        private string ToStringWithGroupSeparator(long value)
        {
            var numberFormat = (NumberFormatInfo)CultureInfo.InvariantCulture.NumberFormat.Clone();
            numberFormat.NumberGroupSeparator = " ";
            return value.ToString("#,0", numberFormat);
        }

        /// <summary>
        /// A derived class returning false makes the maintenance loop keep sleeping but skip every
        /// configuration read.
        /// </summary>
        protected virtual bool SupportingMaintenance
        { 
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Every five minutes it reads the next maintenance start and stop, converts them to
        /// nullable dates, and runs the stop check before the start check. If the result lacks
        /// either entry, First throws; the exception is reported here and retried on the next pass.
        /// </summary>
        private void OnMaintenanceThread(object sender, DoWorkEventArgs e)
        {
            while (_running)
            {
                try
                {
                    Thread.Sleep(FiveMinutesOffset);

                    if (!SupportingMaintenance)
                        continue;

                    var cdmClient = GlobalContainer.Unity.Resolve<IPharmacyCdmServiceSimpleClient>();
                    var configurationsDataContractToRead = new ReadConfigurationsDataContract();
                    configurationsDataContractToRead.Add(new ReadConfigurationDataContract { UniqueId = ConfigurationProperty.MaintenanceNextStart });
                    configurationsDataContractToRead.Add(new ReadConfigurationDataContract { UniqueId = ConfigurationProperty.MaintenanceNextStop });
                    var configurations = cdmClient.ReadConfigurations(configurationsDataContractToRead);

                    if (configurations != null && configurations.Any())
                    {
                        var startDate = MaintenanceConstant.ConvertDate(configurations.First(i => i.Parameter.UniqueId == ConfigurationProperty.MaintenanceNextStart).Value, false);
                        var stopDate = MaintenanceConstant.ConvertDate(configurations.First(i => i.Parameter.UniqueId == ConfigurationProperty.MaintenanceNextStop).Value, false);

                        StopServicesOnMaintenance(startDate, stopDate);
                        StartServicesAfterMaintenance(startDate, stopDate);
                    }
                }
                catch (Exception ex)
                {
                    MessageLogger.Send("OnMaintenanceThread exception : " + ex.ToString());
                    ExceptionHelper.ManageExceptionSync(ex, ErrorCode.WindowsServiceUnknownError, null);
                }
            }
        }

        /// <summary>
        /// Acts when neither date is set, or when the stop date has passed. In those cases offline
        /// files are deleted on every pass, even outside maintenance. Services are restarted only
        /// if they were stopped for maintenance.
        /// </summary>
        private void StartServicesAfterMaintenance(DateTime? startDate, DateTime? stopDate)
        {
            if ((!startDate.HasValue && !stopDate.HasValue) || ( stopDate.HasValue && stopDate.Value < DateTime.UtcNow))
            {
                var folders = GetIISFolders();

                foreach (var folder in folders)
                {
                    var offlineFile = Path.Combine(folder, OfflineFileName);

                    try
                    {
                        if (File.Exists(offlineFile))
                            File.Delete(offlineFile);
                    }
                    catch (Exception ex)
                    {
                        ExceptionHelper.ManageExceptionSync(ex, ErrorCode.WindowsServiceUnknownError, null);
                    }
                }

                // Cleared before the restarts, so an exception from a Start does not repeat the
                // restarts on the next pass.
                if (CurrentlyOnMaintenance)
                {
                    CurrentlyOnMaintenance = false;

                    foreach (var service in _serverServices)
                    {
                        Console.WriteLine(string.Format("Maintenance Starting {0}.", GetTypeName(service)));
                        MessageLogger.Send(string.Format("Maintenance Starting {0}.", GetTypeName(service)));

                        service.Start();
                    }
                }
            }
        }

        /// <summary>
        /// Stops services when the start is less than five minutes away or already passed, unless
        /// the stop date is also past. It also stops when only a future stop date exists. Example:
        /// at 10:00 UTC with a start of 10:03, 10:05 &gt; 10:03 triggers the stop; with a stop of
        /// 09:00 it is cancelled.
        /// </summary>
        private void StopServicesOnMaintenance(DateTime? startDate, DateTime? stopDate)
        {
            if (CurrentlyOnMaintenance)
                return;

            // Stop services X minutes before Maintenance starts
            var stopServicesOnMaintenance = startDate.HasValue && DateTime.UtcNow.AddMilliseconds(FiveMinutesOffset) > startDate.Value;

            // If Maintenance started take into account when the Maintenance closes
            var isMaintenanceStarted = !startDate.HasValue && stopDate.HasValue && stopDate.Value > DateTime.UtcNow;

            if (startDate.HasValue && stopDate.HasValue && stopServicesOnMaintenance && stopDate.Value < DateTime.UtcNow)
                stopServicesOnMaintenance = false;

            if (stopServicesOnMaintenance || isMaintenanceStarted)
            {
                CurrentlyOnMaintenance = true;

                foreach (var service in _serverServices)
                {
                        Console.WriteLine(string.Format("Maintenance Stopping {0}.", GetTypeName(service)));
                        MessageLogger.Send(string.Format("Maintenance Stopping {0}.", GetTypeName(service)));
                        service.Stop();
                }

                // Waits five minutes after stopping before writing the pages, which also delays
                // this maintenance pass by that long.
                Thread.Sleep(FiveMinutesOffset);

                // If the stop was triggered only by isMaintenanceStarted, startDate has no value,
                // and GetOfflineContent shows the current time as the start.
                var xml = GetOfflineContent(startDate, stopDate);

                var folders = GetIISFolders();

                foreach (var folder in folders)
                {
                    var offlineFile = Path.Combine(folder, OfflineFileName);

                    try
                    {
                        // An existing page is left untouched, so one written earlier keeps its
                        // dates.
                        if (!File.Exists(offlineFile))
                            File.WriteAllText(offlineFile, xml, Encoding.UTF8);
                    }
                    catch (Exception ex)
                    {
                        ExceptionHelper.ManageExceptionSync(ex, ErrorCode.WindowsServiceUnknownError, null);
                    }
                }
            }
        }

        /// <summary>
        /// Collects the first virtual directory's physical path for every application in every IIS
        /// site, with environment variables expanded, for example %SystemDrive%\inetpub\wwwroot.
        /// The process needs rights to read the IIS configuration.
        /// </summary>
        private List<string> GetIISFolders()
        { 
            var siteFolders = new List<string>();
            var server = new ServerManager();
            var websites = server.Sites;
            foreach (var website in websites)
            {
                foreach (var app in website.Applications)
                {
                    // Do not change the folder of those applications
                    if (app.Path == "/Support" || app.Path == "/Pharmacy.Security.Service")
                        continue;

                    var virtualDirectory = app.VirtualDirectories.FirstOrDefault();
                    if (virtualDirectory != null)
                        siteFolders.Add(Environment.ExpandEnvironmentVariables(virtualDirectory.PhysicalPath));
                }
            }

            return siteFolders;
        }

        /// <summary>
        /// Builds a French and English offline page. Dates are converted from UTC to the "Eastern
        /// Standard Time" zone id. When the stop date is missing or past, the end cells show the
        /// unknown-end resource texts and the hours are left empty.
        /// </summary>
        private static string GetOfflineContent(DateTime? startDate, DateTime? stopDate)
        {
            var timeZone = TimeZoneInfo.FindSystemTimeZoneById("Eastern Standard Time");
            // A missing start date is shown as the current time.
            var newStartDate = TimeZoneInfo.ConvertTimeFromUtc(startDate ?? DateTime.UtcNow, timeZone);
            
            string endDateFR;
            string endDateEN;
            string endHourEN;
            string endHourFR;

            if (!stopDate.HasValue || stopDate.Value < DateTime.UtcNow)
            {
                endDateFR = Resources.Maintenance.UnknowEndFr;
                endDateEN = Resources.Maintenance.UnknowEndEn;
                endHourEN = string.Empty;
                endHourFR = string.Empty;
            }
            else
            {
                var newStrop = TimeZoneInfo.ConvertTimeFromUtc(stopDate.Value, timeZone);
                endDateFR = newStrop.ToString("yyyy-MM-dd");
                endDateEN = newStrop.ToString("MM/dd/yyyy");
                // The English end hour uses 24-hour format and the French end hour uses 12-hour
                // format with AM or PM. Example: 14:30 gives "14:30" and "02:30 PM". The start row
                // below applies the formats the other way round.
                endHourEN = newStrop.ToString("HH:mm");
                endHourFR = newStrop.ToString("hh:mm");
                endHourFR += newStrop.Hour >= 12 ? " PM" : " AM";
            }

            // The meta start and stop tags carry the raw UTC values. A missing date yields a null
            // child, which XElement ignores, so the tag has no content attribute. ToString emits
            // indented XML without a doctype.
            return new XElement("html",
new XElement("head",
new XElement("meta", new XAttribute("charset", "UTF-8")),
new XElement("meta", new XAttribute("name", "start"), startDate.HasValue ? new XAttribute("content", startDate.Value) : null),
new XElement("meta", new XAttribute("name", "stop"), stopDate.HasValue ? new XAttribute("content", stopDate.Value) : null),
new XElement("style",
"table, th, td { padding: 5px; font-size: 14px; color: black; font-weight: normal; } p, th, td { font-family: Segoe UI; } p { font-size: 24px; color: #47494c; } table.warning { border: 2px solid red; width:100%; } td.warning { color: #47494c; } td.data { border: 5px solid white; background: #eeeeee; padding-left: 15px; padding-right: 15px; } td.label {text-align: right;}")),
new XElement("body",
    new XElement("table", new XAttribute("class", "warning"),
        new XElement("tr",
            new XElement("td", new XElement("img", new XAttribute("src", Resources.Maintenance.WarningImage))),
            new XElement("td", new XAttribute("class", "warning"), Resources.Maintenance.MaintenanceWarningFr, new XElement("br"), Resources.Maintenance.MaintenanceWarningEn)
            )
        ),
        new XElement("p",
            Resources.Maintenance.MaintenanceTitleFr,
            new XElement("table",
                new XElement("tr",
                    new XElement("th", ""),
                    new XElement("th", Resources.Maintenance.DateLabel),
                    new XElement("th", Resources.Maintenance.HourLabelFr)
                ),
                new XElement("tr",
                    new XElement("td", new XAttribute("class", "label"), Resources.Maintenance.StartLabelFr),
                    new XElement("td", new XAttribute("class", "data"), newStartDate.ToString("yyyy-MM-dd")),
                    new XElement("td", new XAttribute("class", "data"), newStartDate.ToString("HH:mm"))
                ),
                new XElement("tr",
                    new XElement("td", new XAttribute("class", "label"), Resources.Maintenance.EndLabelFr),
                    new XElement("td", new XAttribute("class", "data"), endDateFR),
                    new XElement("td", new XAttribute("class", "data"), endHourFR)
                )
            )
        ),
        new XElement("p",
            Resources.Maintenance.MaintenanceTitleEn,
            new XElement("table",
                new XElement("tr",
                    new XElement("th", ""),
                    new XElement("th", Resources.Maintenance.DateLabel),
                    new XElement("th", Resources.Maintenance.HourLabelEn)
                ),
                new XElement("tr",
                    new XElement("td", new XAttribute("class", "label"), Resources.Maintenance.StartLabelEn),
                    new XElement("td", new XAttribute("class", "data"), newStartDate.ToString("MM/dd/yyyy")),
                    new XElement("td", new XAttribute("class", "data"), newStartDate.ToString("hh:mm") + ((newStartDate.Hour >= 12) ? " PM" : " AM"))
                ),
                new XElement("tr",
                    new XElement("td", new XAttribute("class", "label"), Resources.Maintenance.EndLabelEn),
                    new XElement("td", new XAttribute("class", "data"), endDateEN),
                    new XElement("td", new XAttribute("class", "data"), endHourEN)
                )
            )
        )
    )
).ToString();
        }
    }
}
