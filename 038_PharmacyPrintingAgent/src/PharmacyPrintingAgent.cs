/*
 * Runs a print-job agent either as a Windows service or, when a debugger is attached or the
 * /CONSOLE argument is given, as a console program that stops when Enter is pressed. On start it
 * logs on and then creates a single PrintJobService, handing it the user's credentials and
 * context. On stop it lets the print queue drain for about 30 seconds, then stops and drops that
 * service. A health loop, run every ~30 seconds until the termination event is set, escalates as
 * server pongs go missing: first a forced dequeue, then an agent restart, then a process exit. An
 * installer registers the process as an automatic service running under LocalSystem.
 */
using Infrastructure.Client;
using Infrastructure.Client.Security;
using Infrastructure.Common;
using Infrastructure.Common.Log;
using Infrastructure.DataContract.Enum;
using Unity;
using Pharmacy.PrintingAgent.ClientServices;
using Pharmacy.PrintingAgent.Converter;
using Pharmacy.PrintingAgent.Interface;
using System;
using System.Collections.Generic;
using System.Configuration.Install;
using System.Diagnostics;
using System.Linq;
using System.ServiceProcess;
using System.Threading;

namespace Pharmacy.PrintingAgent
{
    /// <summary>
    /// A null _printJobService is the agent's "stopped" state, and both the stop path and the
    /// health loop test for it.
    /// </summary>
    public class PharmacyPrintingAgent : AgentServiceBase
    {
        #region Fields

        /// <summary>
        /// Set only by StartAgentService and cleared by StopAgentService; the health loop reads it
        /// on its own thread.
        /// </summary>
        private PrintJobService _printJobService;
        private System.ComponentModel.IContainer components;
        #endregion

        #region Constructors

        public PharmacyPrintingAgent()
        {
            InitializeComponent();
        }

        #endregion

        #region Entry point

        static void Main(string[] args)
        {
            try
            {
                // Subscribed before the service is constructed so that a failure during
                // construction still reaches the handler.
                AppDomain.CurrentDomain.UnhandledException += PrintingAgentUnhandledException;

                var service = new PharmacyPrintingAgent();                

                // Case-insensitive match, so "/console" also selects console mode.
                var isDebugMode = Debugger.IsAttached || args.Any(i => string.Equals(i, "/CONSOLE", StringComparison.OrdinalIgnoreCase));

                if (isDebugMode)
                {
                    // In console mode the start and stop overrides are called directly instead of
                    // through the service control manager.
                    service.OnStart(args);

                    MessageLogger.Register<string>(msg => ConsoleLogger(msg));
                    MessageLogger.Register<SignalRLog>(log => ConsoleLogger(log.Message));

                    Console.WriteLine("Press Enter key to stop program");
                    Console.Read();

                    service.OnStop();


                    return;
                }

                // Hands the instance to the service control manager and blocks until the service
                // ends.
                Run(service);
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.Message);
                Console.WriteLine(exception.StackTrace);
                // Passes the current user context when the manager exists and null otherwise.
                ManageUnhandledException(exception, _userContextManager != null ? _userContextManager.Current : null);
            }
        }

        protected override string AgentName
        {
            get { return "PrintingAgent"; }
        }

        private static void PrintingAgentUnhandledException(object sender, UnhandledExceptionEventArgs exceptionArguments)
        {
            var exception = (Exception)(exceptionArguments.ExceptionObject);

            MessageLogger.Send(string.Format("PrintingAgentUnhandledException : {0}", exception.Message));
            MessageLogger.Send(exception.StackTrace);

            ManageUnhandledException(exception, _userContextManager != null ? _userContextManager.Current : null);
        }

        #endregion

        #region Service Start

        protected override void StartAgentService()
        {
            base.StartAgentService();

            // Prevents a second PrintJobService from being created; if logon fails nothing starts,
            // and the health loop later sees the null field and calls a restart.
            if (_printJobService == null && LogonUser())
            {
                MessageLogger.Send("Starting printing service");

                _printJobService = new PrintJobService();
                // Credentials and context are assigned before StartPrintService is called.
                _printJobService.Credential = _userContextManager.CurrentCredentials;
                _printJobService.UserContext = _userContextManager.Current;
                _printJobService.StartPrintService();
            }
        }

        #endregion

        #region Service Stop

        protected override void StopAgentService(bool forceLogOffUser)
        {
            base.StopAgentService(forceLogOffUser);

            if (_printJobService != null)
            {
                try
                {
                    MessageLogger.Send("Stopping printing service");

                    // Queued documents are given time to finish before the print service is
                    // stopped.
                    WaitFinishingPrintingDocument();

                    _printJobService.StopPrintService();
                    // Clearing the field tells the health loop that the agent is stopped.
                    _printJobService = null;

                    // The user is logged off only when this is forced or the token is no longer
                    // valid; otherwise the logon is kept for the next start.
                    if (forceLogOffUser || !IsTokenValid())
                        LogoffUser();
                }
                catch (Exception exception)
                {
                    MessageLogger.Send(exception.Message);
                    MessageLogger.Send(exception.StackTrace);

                    // Failures are logged and reported rather than rethrown.
                    ManageException(exception, ErrorCode.NoSetupAgentIssue);
                }
            }
        }

        private void WaitFinishingPrintingDocument()
        {
            if (_printJobService == null)
                return;

            // Each pass sleeps 500 ms, and the loop breaks once wait reaches 61, so the longest
            // wait is about 30.5 seconds.
            var wait = 0;
            while (_printJobService.IsPrintingQueueContainsDocument)
            {
                Thread.Sleep(500);
                wait++;

                // Wait 30 seconds
                if (wait > 60)
                    break;
            }
        }

        #endregion

        #region Errors management

        protected override void MonitorServiceHealth()
        {
            // WaitOne(0) polls the event without blocking.
            while (!_serviceTerminatedEvent.WaitOne(0))
            {
                try
                {
                    // If _printJobService is null, Stop service was called.
                    if (_printJobService == null)
                    {
                        // We should stop the current thread.
                        RestartAgentService(true);
                        // The continue still runs the finally block, so the ~30 second pause
                        // happens before the next check.
                        continue;
                    }

                    // Token is expired but maybe it doesn't respond because maintenance.
                    if (!IsTokenValid() && !IsNoPongReceivedSince2Minutes())
                    {
                        // The invalid-token restart only applies while pongs are recent; with no
                        // pong for 2 minutes the next branch handles the case instead.
                        LogInvalidToken();
                        RestartAgentService(true);
                    }
                    else if (IsNoPongReceivedSince2Minutes())
                    {
                        // The 2-minute check comes before the 1-minute check, so the longest
                        // silence decides the action.
                        LogRestartWindowsService();

                        WaitFinishingPrintingDocument();

                        Thread.Sleep(1000);
                        // Ends the whole process once the queue has drained.
                        Environment.Exit(0);
                    }
                    else if (IsNoPongReceivedSince1Minute())
                    {
                        // Automatic Pong timeout should be ~ 1 minute.
                        LogRestartService();
                        RestartAgentService(false);
                    }
                    else if (IsNoPongReceivedSince(30000))
                    {
                        MessageLogger.Send("Force dequeueing between 2 pings without response.");
                        // Reached only when the last pong is between 30 and 60 seconds old, for
                        // example at 45 seconds.
                        _printJobService.DequeuePrintMessages(null);
                    }

                    // The ping is sent on every pass that neither continues nor exits.
                    _printJobService.PingNotificationServeur();
                }
                catch (Exception exception)
                {
                    this.ManageException(exception, ErrorCode.NoSetupAgentIssue);

                }
                finally
                {
                    // Thirty waits of one second make about 30 seconds between checks; WaitOne
                    // returns at once when the event is set, so termination ends the pause
                    // quickly.
                    for (var i = 0; i < 30; i++)
                    {
                        _serviceTerminatedEvent.WaitOne(1000);
                        // The field is copied to a local because a concurrent stop can set it to
                        // null between the test and the property read.
                        var printJobService = _printJobService;
                        // EmergencyReboot is checked every second, so the process exits without
                        // waiting for the next health pass.
                        if(printJobService != null && printJobService.EmergencyReboot)
                        {
                            LogRestartWindowsService();
                            Thread.Sleep(1000);
                            Environment.Exit(0);
                        }
                    }
                        // Wait 30 secondes.
                }
            }

            MessageLogger.Send("Stopping monitorPrintingService thread.");
        }

        #endregion

        private static void ConsoleLogger(string message)
        {
            // The timestamp includes milliseconds.
            Console.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " : " + message);
        }

        #region Container Configuration

        protected override void ConfigureContainer()
        {
            base.ConfigureContainer();

            // These registrations are made after the base container setup.
            GlobalContainer.Unity.RegisterType<IPrintManager, PrintManager>();
            GlobalContainer.Unity.RegisterType<Infrastructure.Printing.Interface.IHtmlToPdfConverter, HtmlToPdfConverter>();
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// components is created in InitializeComponent, so this null check only matters if
        /// disposal happens before it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.ServiceName = "Service1";
        }

        #endregion
    }

    /// <summary>
    /// RunInstaller(true) makes installer tools pick up this class.
    /// </summary>
    [System.ComponentModel.RunInstaller(true)]
    public class PharmacyPrintingAgentInstaller : Installer
    {
        #region Fields
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.ServiceProcess.ServiceProcessInstaller pharmacyPrintingAgentProcessInstaller;
        private System.ServiceProcess.ServiceInstaller pharmacyPrintingAgentServiceInstaller;
        /// <summary>
        /// Public static fields; ServiceName is the name the service is registered under with the
        /// service control manager.
        /// </summary>
        public static string ServiceName = "Pharmacy.PrintingAgent";
        public static string DisplayName = "SYRAFEN Printing Agent Service";
        public static string ServiceDescription = "SYRAFEN Printing Agent Service";
        #endregion

        #region Constructors

        public PharmacyPrintingAgentInstaller()
        {
            InitializeComponent();
        }
        #endregion

        #region Overriden methods

        /// <summary>
        /// Disposes the designer container, which stays null here, before base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pharmacyPrintingAgentProcessInstaller = new System.ServiceProcess.ServiceProcessInstaller();
            this.pharmacyPrintingAgentServiceInstaller = new System.ServiceProcess.ServiceInstaller();
            // 
            // pharmacyPrintingAgentProcessInstaller
            // 
            this.pharmacyPrintingAgentProcessInstaller.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
            // 
            // pharmacyPrintingAgentServiceInstaller
            // 
            this.pharmacyPrintingAgentServiceInstaller.DisplayName = DisplayName;
            this.pharmacyPrintingAgentServiceInstaller.Description = ServiceDescription;

            this.pharmacyPrintingAgentServiceInstaller.StartType = System.ServiceProcess.ServiceStartMode.Automatic;
            this.pharmacyPrintingAgentServiceInstaller.ServiceName = ServiceName;
            // 
            // PharmacyPrintingAgentInstaller
            // 
            this.Installers.AddRange(new System.Configuration.Install.Installer[] {
            this.pharmacyPrintingAgentProcessInstaller,
            this.pharmacyPrintingAgentServiceInstaller});
        }
        #endregion
    }
}
