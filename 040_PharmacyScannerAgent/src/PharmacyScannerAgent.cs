/*
 * Runs the scanner agent either as a Windows service or as a console program, and keeps one
 * ScanJobManager alive while a user is logged on. Console mode is chosen when a debugger is
 * attached or "/CONSOLE" is passed; it logs to the console and stops when Enter is pressed. The
 * agent builds on AgentServiceBase: ConfigureContainer adds the image upload and processing
 * registrations. StartAgentService logs the user on and creates the manager with that user's
 * credentials and context, and StopAgentService terminates it and may log the user off. A health
 * loop checks the token about every 30 seconds, restarts the agent on an invalid token, and exits
 * the process after ten invalid checks in a row.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.ServiceProcess;
using System.Threading;
using Unity;
using Unity.Lifetime;

using Infrastructure.Client;
using Infrastructure.Common;
using Infrastructure.Common.Exception;
using Infrastructure.Common.Interfaces;
using Infrastructure.Common.Log;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Data;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.Message;
using Infrastructure.Image;
using Infrastructure.Interface;


namespace Pharmacy.ScannerAgent
{
    public class PharmacyScannerAgent : AgentServiceBase
    {
        /// <summary>
        /// Counts health checks in a row that found an invalid token; any valid check made while it
        /// is below 10 resets it to zero.
        /// </summary>
        private int _invalidTokenCount;
        /// <summary>
        /// Null until StartAgentService logs on successfully. StopAgentService sets it back to
        /// null, so a later start creates a fresh manager.
        /// </summary>
        private ScanJobManager _scannerManager;
        private System.ComponentModel.IContainer components;

        public PharmacyScannerAgent()
        {
            InitializeComponent();
        }

        private static void Main(string[] args)
        {
            try
            {
                // The handler is attached before the service object is built, so failures during
                // construction are also logged.
                AppDomain.CurrentDomain.UnhandledException += (ScannerAgentUnhandledException);
                PharmacyScannerAgent service = new PharmacyScannerAgent();

                // Either condition selects console mode; the argument match ignores case.
                // Otherwise Run hands the service to the service control manager.
                if (System.Diagnostics.Debugger.IsAttached || args.Any(i => string.Equals(i, "/CONSOLE", StringComparison.OrdinalIgnoreCase)))
                {
                    // Console mode prints string and SignalRLog messages with a millisecond
                    // timestamp; service mode registers no console handlers here.
                    MessageLogger.Register<string>((message) => Console.WriteLine($"{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff")} : {message}"));
                    MessageLogger.Register<SignalRLog>((log) => Console.WriteLine($"{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff")} : {log.Message}"));

                    // In console mode OnStart and OnStop are called directly, with Console.Read
                    // blocking in between until input arrives.
                    service.OnStart(args);

                    Console.WriteLine("Press Enter key to stop program");
                    Console.Read();
                    service.OnStop();
                }
                else
                {
                    Run(service);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);
                // The null-conditional covers a failure that happens before any user context
                // exists.
                ManageUnhandledException(ex, _userContextManager?.Current);
            }
        }

        protected override string AgentName => "ScannerAgent";

        protected override void MonitorServiceHealth()
        {
            // WaitOne(0) polls the termination event without blocking; the loop ends once the
            // event is signaled.
            while (!_serviceTerminatedEvent.WaitOne(0))
            {
                try
                {
                    // An invalid token below the limit increments the counter, logs it and
                    // restarts the agent with forced user log-off.
                    if (!IsTokenValid() && _invalidTokenCount < 10)
                    {
                        _invalidTokenCount++;
                        LogInvalidToken();
                        RestartAgentService(true);
                    }
                    else
                    {
                        // Once the counter reaches 10, the next pass exits whatever the token
                        // state. For example, ten invalid checks in a row set it to 10, and the
                        // following check about 30 seconds later logs, waits one second and calls
                        // Environment.Exit(0).
                        if (_invalidTokenCount >= 10)
                        {
                            LogRestartWindowsService();
                            Thread.Sleep(1000);
                            Environment.Exit(0);
                        }
                        else { _invalidTokenCount = 0; }
                    }
                }
                catch (Exception ex)
                {
                    // An exception in one check is reported but does not end the loop.
                    ManageException(ex, ErrorCode.Internal);
                }
                finally
                {
                    // Placed in finally so every pass, even a failing one, waits up to 30 seconds;
                    // a signaled termination event cuts the wait short.
                    _serviceTerminatedEvent.WaitOne(30000);
                }
            }

            MessageLogger.Send("Stopping monitorScannerService thread.");
        }

        protected override void ConfigureContainer()
        {
            base.ConfigureContainer();

            GlobalContainer.Unity.RegisterType<IFileUpload, FileUpload>();
            GlobalContainer.Unity.RegisterType<IFileDelete, FileDelete>();
            GlobalContainer.Unity.RegisterType<IPartialFileInfo, PartialFileInfo>();
            GlobalContainer.Unity.RegisterType<IImageProcessor, ImageProcessor>();
            // Only the file processor gets a container-controlled lifetime, so each Resolve of it
            // returns the same instance; the other types get a new instance per resolve.
            GlobalContainer.Unity.RegisterType<IImageFileProcessor, ImageFileProcessor>(new ContainerControlledLifetimeManager());
        }

        protected override void StartAgentService()
        {
            base.StartAgentService();

            // The null check stops a repeated start from creating a second manager. If LogonUser
            // returns false, no manager is created and nothing is scanned.
            if (_scannerManager == null && LogonUser())
            {
                _scannerManager = new ScanJobManager();
                // These must be set before Initialize, which reads Credential.OwnerUid to find the
                // scanner device and passes UserContext to processing and error logging.
                _scannerManager.Credential = _userContextManager.CurrentCredentials;
                _scannerManager.UserContext = _userContextManager.Current;
                _scannerManager.Initialize();
            }
        }

        protected override void StopAgentService(bool forceLogOffUser)
        {
            base.StopAgentService(forceLogOffUser);

            if (_scannerManager != null)
            {
                try
                {
                    MessageLogger.Send($"Stopping {AgentName} service");
                    // Terminate only clears the manager's running flag, so its scan thread can
                    // finish the current pass after this returns.
                    _scannerManager.Terminate();
                    _scannerManager = null;

                    // The user is logged off when the caller forces it or when the token has
                    // already become invalid.
                    if (forceLogOffUser || !IsTokenValid())
                    {
                        LogoffUser();
                    }
                }
                catch (Exception exception)
                {
                    // A failure while stopping is logged and reported, not rethrown, and
                    // _scannerManager may stay non-null if Terminate threw.
                    MessageLogger.Send(exception.Message);
                    MessageLogger.Send(exception.StackTrace);

                    ManageException(exception, ErrorCode.Internal);
                }
            }
        }

        private static void ScannerAgentUnhandledException(object sender, UnhandledExceptionEventArgs exceptionArguments)
        {
            // The cast assumes the thrown object is an Exception.
            var exceptionObject = (Exception)exceptionArguments.ExceptionObject;
            MessageLogger.Send(string.Format("ScannerAgentUnhandledException : {0}", exceptionObject.Message));
            MessageLogger.Send(exceptionObject.StackTrace);
            ManageUnhandledException(exceptionObject, _userContextManager?.Current);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ServiceName = "Service1";
        }
        #endregion
    }
}
