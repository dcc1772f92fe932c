/*
 * Base Windows service for an agent. OnStart turns on optional file logging, refuses to start when
 * the assembly is flagged out of date, and hands startup to a BackgroundWorker. OnStop signals
 * termination and calls StopAgentService. Subclasses override the empty StartAgentService,
 * StopAgentService, MonitorServiceHealth and IsAgentActivated hooks, and use the shared logon,
 * token-check and ping-timeout helpers. The user context manager, the log switch and the last ping
 * tick count are static, so every instance in the process shares them. The first LogonUser call
 * creates the context manager and registers it in the global Unity container.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.ServiceModel;
using System.ServiceProcess;
using System.Threading;
using Infrastructure.Client.Notification;
using Infrastructure.Client.Notification.SignalR;
using Infrastructure.Client.Security;
using Infrastructure.Common.Interfaces;
using Infrastructure.Common.Log;
using Infrastructure.Common;
using Infrastructure.Common.Context;
using Infrastructure.Common.Exception;
using Infrastructure.Common.Service;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Infrastructure.Interface;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Data;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Message;
using Infrastructure.Common.Configuration;
using Infrastructure.Common.Helpers;
using Unity;
using Unity.Lifetime;

namespace Infrastructure.Client
{
    using System;
    using System.Configuration;

    public partial class AgentServiceBase : ServiceBase
    {
        /// <summary>
        /// Shared by every instance and null until LogonUser first runs
        /// ConfigureUserContextManager, which is why readers use null-conditional access.
        /// </summary>
        protected static IClientWindowsServiceUserContextManager _userContextManager;
        /// <summary>
        /// Cached result of the Activate{AgentName}Log setting, where null means not yet read.
        /// Because it is static, the first read fixes the value for the whole process.
        /// </summary>
        private static bool? IsLogActive;
        /// <summary>
        /// Written to by MakeLog once CheckLogActivation has subscribed it to MessageLogger. It
        /// stays null when logging is off, and messages are then dropped.
        /// </summary>
        private static GenericFileLogWriter _agentLogWriter;
        /// <summary>
        /// Set by OnStop. InternalStartAgentService tests it without waiting, so a start that runs
        /// after termination was requested does nothing.
        /// </summary>
        protected ManualResetEvent _serviceTerminatedEvent = new ManualResetEvent(false);
        /// <summary>
        /// Runs startup off the service control thread, so OnStart returns without waiting for
        /// startup to finish.
        /// </summary>
        private readonly BackgroundWorker _startServiceThread = new BackgroundWorker();
        private Thread _serviceMonitor;
        /// <summary>
        /// Stops InternalStartAgentService from beginning a second start while one is in progress;
        /// its finally block clears it.
        /// </summary>
        private bool _isInitializingService;

        
        public AgentServiceBase()
        {
            // Seeds the ping time with the construction time, so the no-pong checks measure from
            // startup until the first OnReceiveHealthCheck.
            LastNotificationPingTickCount = Environment.TickCount;
            LogonUserProblem = false;
        }

        protected virtual string AgentName { get; }

        protected bool LogonUserProblem { get; private set; }

        protected void ManageTrace(string message)
        {
            // Sends the message to MessageLogger with the agent name as a prefix, then to the
            // application logger as a trace with the current user, which is null before logon.
            MessageLogger.Send(AgentName + " Trace : " + message);
            var user = _userContextManager?.Current;
            GlobalContainer.Unity.Resolve<IApplicationLogger>().LogTrace(
                message, ErrorCode.Trace, user);
        }

        protected void ManageException(System.Exception exception, ErrorCode errorCode = ErrorCode.UnhandledException)
        {
            // Writes the message and stack trace to MessageLogger, then logs the error with the
            // given code (UnhandledException by default) and the current user, if any.
            MessageLogger.Send(AgentName + " Exception : " + exception.Message);
            MessageLogger.Send(exception.StackTrace);
            var user = _userContextManager?.Current;
            GlobalContainer.Unity.Resolve<IApplicationLogger>().LogError(exception, errorCode, user);
        }

        /// <summary>
        /// Static form for callers without an instance. It logs through LogErrorSync with
        /// ErrorCode.UnhandledError and the supplied user context, which may be null.
        /// </summary>
        protected static void ManageUnhandledException(System.Exception exception, IUserContext userContext)
        {
            MessageLogger.Send(exception.Message);
            MessageLogger.Send(exception.StackTrace);
            GlobalContainer.Unity.Resolve<IApplicationLogger>().LogErrorSync(
                exception, ErrorCode.UnhandledError, userContext);
        }

        protected void ManageUnhandledException(System.Exception exception)
        {
            // Uses the user from the shared context manager, or null before any logon.
            var user = _userContextManager?.Current;
            ManageUnhandledException(exception, user);
        }

        #region - Agent Management. -

        protected override void OnStart(string[] args)
        {
            base.OnStart(args);

            // Runs first, so the out-of-date message below already reaches the agent log file when
            // logging is enabled.
            CheckLogActivation();

            // An out-of-date assembly leaves the service running but idle: startup is never
            // queued, and OnStop skips teardown when the same flag is set.
            if (AssemblyCompileDateHelper.IsAssemblyOutOfDate)
            {
                Console.WriteLine(@"The assembly version is out of date.");
                MessageLogger.Send(@"The assembly version is out of date.");
                return;
            }

            // Startup then runs on a pool thread through RunWorkerAsync, and OnStart returns at
            // once.
            this._startServiceThread.DoWork += StartServiceDoWorkThread;
            _startServiceThread.RunWorkerAsync();  
        }

        protected override void OnStop()
        {
            base.OnStop();
            MessageLogger.Send("Pharmacy." + this.AgentName + " termination requested.");

            // if logon has failed, there is nothing to disconnect from service
            if(LogonUserProblem)
            {
                return;
            }

            // Startup was skipped in OnStart in this case, so there is nothing to stop.
            if (AssemblyCompileDateHelper.IsAssemblyOutOfDate)
            {
                return;
            }

            // Set before stopping, so an InternalStartAgentService call that comes later returns
            // instead of starting the agent again.
            this._serviceTerminatedEvent.Set();

            // Passes forceLogOffUser = true to the subclass's stop logic.
            StopAgentService(true);
        }

        #endregion


        public static IEnumerable<DeviceDataContract> ReadDevices(Credentials credentials, DeviceType[] deviceType)
        {
            // Asks the CDM service for devices of the given types owned by the agent whose id is
            // credentials.OwnerUid. A null result becomes an empty array, so callers can enumerate
            // it directly.
            var pharmacyCdmService = GlobalContainer.Unity.Resolve<IPharmacyCdmService>();
            var deviceReadParamDataContract = new DeviceReadParamDataContract
            {
                DeviceTypes = deviceType,
                DeviceAgentUniqueId = credentials.OwnerUid
            };
            var request = new Request<DeviceReadParamDataContract>
            {
                DataContract = deviceReadParamDataContract
            };
            var readDevices = pharmacyCdmService.ReadDevices(request);
            return readDevices.DataContract ?? new DeviceDataContract[0];

        }

        private eErrorCodes GetErrorCode(System.Exception exception)
        {
            // Maps the service fault found inside the exception to a status code by the fault
            // code's name, and returns NO_ERROR when there is no fault.
            var fault = Utility.GetServiceFault(exception);
            return fault == null ? eErrorCodes.NO_ERROR : Utility.GetMessageStatusCode(fault.Code.Name);
        }

        protected virtual bool IsAgentActivated()
        {
            // By default every agent counts as activated; subclasses override this to gate their
            // work.
            return true;
        }

        /// <summary>
        /// Guarded entry to StartAgentService. It skips when termination was signalled or a start
        /// is already running, logs any exception instead of letting it escape, and always clears
        /// the in-progress flag.
        /// </summary>
        private void InternalStartAgentService()
        {
            try
            {
                // WaitOne(0) tests the event without blocking.
                if (this._serviceTerminatedEvent.WaitOne(0))
                {
                    return;
                }

                if (this._isInitializingService)
                {
                    return;
                }

                this._isInitializingService = true;
                this.StartAgentService();
            }
            catch (System.Exception exception)
            {
                MessageLogger.Send(exception.Message);
                MessageLogger.Send(exception.StackTrace);
                this.ManageException(exception);
            }
            finally
            {
                this._isInitializingService = false;
            }
        }

        protected virtual void StartAgentService()
        {
        }

        protected virtual void StopAgentService(bool forceLogOffUser)
        {
        }

        protected void RestartAgentService(bool forceLogOffUser)
        {
            // Stop and start share one try block, so if StopAgentService throws, StartAgentService
            // is skipped and the exception is only logged.
            try
            {
                MessageLogger.Send("Recovery Mode - Restarting " + this.AgentName);
                this.StopAgentService(forceLogOffUser);
                this.StartAgentService();
            }
            catch (System.Exception exception)
            {
                MessageLogger.Send(exception.Message);
                MessageLogger.Send(exception.StackTrace);
                this.ManageException(exception);
            }
        }

        protected virtual void MonitorServiceHealth()
        {
        }

        #region - Monitoring. -

        /// <summary>
        /// Environment.TickCount, in milliseconds, of the last health-check ping. It is static so
        /// that OnReceiveHealthCheck, which has no instance, updates the value every instance
        /// checks.
        /// </summary>
        protected static int LastNotificationPingTickCount { get; set; }

        protected bool IsNoPongReceivedSince2Minutes()
        {
            // With the 2000 ms margin added in IsNoPongReceivedSince, this returns true only after
            // more than 122 seconds without a ping.
            return this.IsNoPongReceivedSince(120000);
        }

        protected bool IsNoPongReceivedSince1Minute()
        {
            return this.IsNoPongReceivedSince(60000);
        }

        /// <summary>
        /// Example: a ping at tick 10000 and now at 72500 gives 62500 &gt; 60000 + 2000, so the
        /// one-minute check returns true; at 71900 it returns false.
        /// </summary>
        protected bool IsNoPongReceivedSince(int milliseconds)
        {
            var now = Environment.TickCount;
            // Tickcount is an integer so overlap in computing should messy up
            // a bit in the manual tests but this is acceptable
            return (now - LastNotificationPingTickCount) > milliseconds + 2000;
        }

        public static void OnReceiveHealthCheck()
        {
            LastNotificationPingTickCount = Environment.TickCount;
        }

        /// <summary>
        /// A token counts as valid only while its ValidTo is later than DateTime.UtcNow.
        /// </summary>
        protected bool IsTokenValid()
        {
            // Goes through the current context on each check; before the first logon has made
            // _userContextManager there is no valid token.
            return _userContextManager?.Current != null &&
                   _userContextManager.Current.Token != null &&
                   _userContextManager.Current.Token.ValidTo > DateTime.UtcNow;
        }

        #endregion

        #region - Security. -

        /// <summary>
        /// Registers the client security and notification types in the global container. The
        /// configuration reader and credential manager are singletons; the others use Unity's
        /// default lifetime, which builds a new instance on each resolve.
        /// </summary>
        protected virtual void ConfigureContainer()
        {
            GlobalContainer.Unity.RegisterType<IConfigurationReader, ApplicationConfigurationReader>(new ContainerControlledLifetimeManager());
            GlobalContainer.Unity.RegisterType<ICredentialManager, CredentialManager>(new ContainerControlledLifetimeManager());
            GlobalContainer.Unity.RegisterType<ITokenHandler, TokenHandler>();
            GlobalContainer.Unity.RegisterType<IUserContext, Infrastructure.Client.Security.UserContext>();

            GlobalContainer.Unity.RegisterType<IUserContextSensitive, UserContextSensitive>();
            GlobalContainer.Unity.RegisterType<IServiceCallManager, ClientServiceCallManager>();
            GlobalContainer.Unity.RegisterType<INotificationClient, SignalRNotificationClient>();
        }

        /// <summary>
        /// The single context manager instance is registered under two interfaces so credentials
        /// and context come from the same object. It does the logon, so the logon makes it: a
        /// manager that cannot be built (no WS-Trust types under Mono) is a failed logon.
        /// </summary>
        private void ConfigureUserContextManager()
        {
            // The logger is passed as a factory, so it is resolved when the manager asks for it,
            // not at construction.
            var clientWindowsServiceUserContextManager = new ClientWindowsServiceUserContextManager(
                GlobalContainer.Unity.Resolve<ITokenHandler>(),
                GlobalContainer.Unity.Resolve<ICredentialManager>(),
                () => GlobalContainer.Unity.Resolve<IApplicationLogger>());
            GlobalContainer.Unity.RegisterInstance<IClientWindowsServiceUserContextManager>(clientWindowsServiceUserContextManager);
            GlobalContainer.Unity.RegisterInstance<IServiceCredentialProvider>(clientWindowsServiceUserContextManager);
            _userContextManager = clientWindowsServiceUserContextManager;
        }
        
        /// <summary>
        /// Serialized on this instance. It builds the context manager on the first call, returns
        /// true without a new logon while the current token is still valid, and otherwise delegates
        /// to the manager's LogonUser with null arguments.
        /// </summary>
        protected bool LogonUser()
        {
            lock(this)
            {
                if (_userContextManager == null)
                {
                    this.ConfigureUserContextManager();
                }

                if(this.IsTokenValid())
                {
                    return true;
                }
                
                return _userContextManager.LogonUser(null, null);
            }
        }

        /// <summary>
        /// Does nothing before any logon has created the manager. Otherwise it logs off under the
        /// same lock as LogonUser, so the two do not overlap on this instance.
        /// </summary>
        protected void LogoffUser()
        {
            if(_userContextManager == null)
            {
                return;
            }
            
            lock(this)
            {
                _userContextManager.LogoffUser();
            }
        }

        #endregion
        
        #region - Logging. -

        /// <summary>
        /// Traces why IsTokenValid failed: no current context, no token, or the token's ValidTo
        /// next to the current UTC time. Any exception while building the message is logged, not
        /// thrown.
        /// </summary>
        protected void LogInvalidToken()
        {
            try
            {
                var message = "Invalid Token in " + this.AgentName + "\n";
                message = message + " DateTime.UtcNow : " + DateTime.UtcNow + "\n";
                if (_userContextManager?.Current == null)
                {
                    message += "_userContextManager.Current is null";
                }
                else if (_userContextManager.Current.Token == null)
                {
                    message += "_userContextManager.Current.Token is null";
                }
                else
                {
                    message = message + "_userContextManager.Current.Token.ValidTo is " + _userContextManager.Current.Token.ValidTo;
                }

                this.ManageTrace(message);
            }
            catch (System.Exception exception)
            {
                this.ManageException(exception);
            }
        }

        protected void LogRestartService()
        {
            var tickCountNow = Environment.TickCount;
            // Seconds since the last ping. Example: ping at 10000 and now at 75250 gives 65250 /
            // 1000 = 65.25, shown as "65.25".
            decimal elapsedSeconds = (decimal)(tickCountNow - LastNotificationPingTickCount) / 1000;
            this.ManageTrace("Internal reset of " + this.AgentName + " - LastNotificationPing = " + LastNotificationPingTickCount + 
                    " - TickCount = " + tickCountNow + 
                    " - Elapsed seconds = " + elapsedSeconds.ToString("0.00"));
        }

        protected void LogRestartWindowsService()
        {
            var tickCountNow = Environment.TickCount;
            decimal elapsedSeconds = (decimal)(tickCountNow - LastNotificationPingTickCount) / 1000;
            // Same figures as LogRestartService, but wrapped in a TraceException and logged
            // synchronously as an unhandled error, not as a trace.
            this.ManageUnhandledException(new TraceException("Restarting Pharmacy." + this.AgentName + " Windows Service. - LastNotificationPing = " + LastNotificationPingTickCount + 
                    " - TickCount = " + tickCountNow + 
                    " - Elapsed seconds = " + elapsedSeconds.ToString("0.00")));
        }
         
        /// <summary>
        /// Only when the agent's log switch is on, it creates the file writer and routes both
        /// string and SignalRLog messages to it. Any failure is swallowed, so logging setup cannot
        /// break OnStart.
        /// </summary>
        private void CheckLogActivation()
        {
            try
            {
                if (this.IsAgentLogActive())
                {
                    // The callback returns the cached switch, so its value stays fixed after the
                    // first read.
                    _agentLogWriter = new GenericFileLogWriter(AgentName, () => IsAgentLogActive());
                    MessageLogger.Register<string>(logMEssage => { MakeLog(logMEssage); });
                    MessageLogger.Register<SignalRLog>(log => { MakeLog(log.Message); });
                }
            }
            catch
            {
                // logger must not cause an error
            }
        }

        private void MakeLog(string logMessage)
        {
            if (_agentLogWriter != null)
            {
                _agentLogWriter.Write(logMessage);
            }
        }

        /// <summary>
        /// Reads the appSettings key once. For example, AgentName "Foo" reads "ActivateFooLog". A
        /// missing or unparsable value gives false, and an exception caches false as well.
        /// </summary>
        private bool IsAgentLogActive()
        {
            try
            {
                if (IsLogActive.HasValue)
                {
                    return IsLogActive.Value;
                }
                var configKey = $"Activate{this.AgentName}Log";
                var isLogString = ConfigurationManager.AppSettings[configKey];
                var isAgentLogActive = false;
                if (isLogString != null)
                {
                    bool.TryParse(isLogString, out isAgentLogActive);
                }

                IsLogActive = isAgentLogActive;
            }
            catch
            {
                IsLogActive = false;
                // log mechanism must never cause an exception
            }

            return IsLogActive.Value;
        }
        #endregion
    }
}
