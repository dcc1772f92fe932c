/*
 * Hosts the fax agent as a Windows service or, with a debugger attached or a /CONSOLE argument, as
 * a console program. Starting logs the user on and builds and initializes one incoming and one
 * outgoing fax manager; stopping terminates both, drops them so the next start builds new ones,
 * and logs the user off when forced or when the token is no longer valid. A monitoring loop checks
 * the token and the time since the last pong every 30 seconds, then restarts the agent or exits
 * the process as those checks decide.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.ServiceProcess;
using Infrastructure.Client;
using Infrastructure.Common.Log;
using Infrastructure.DataContract.Enum;
using Infrastructure.SignalRClient;

namespace Pharmacy.FaxAgent
{
    public class PharmacyFaxAgent : AgentServiceBase
    {
        protected override string AgentName => "FaxAgent";

        private FaxInManager _faxInManager;
        private FaxOutManager _faxOutManager;
        private System.ComponentModel.IContainer components;

        public PharmacyFaxAgent()
        {
            InitializeComponent();
        }

        private static void Main(string[] args)
        {
            try
            {
                AppDomain.CurrentDomain.UnhandledException += FaxAgentUnhandledException;
                var faxAgent = new PharmacyFaxAgent();
                // Console mode echoes log messages to the console with a timestamp and drives
                // OnStart and OnStop directly, stopping once Enter is pressed.
                if (Debugger.IsAttached || args.Any((i => string.Equals(i, "/CONSOLE", StringComparison.OrdinalIgnoreCase))))
                {
                    MessageLogger.Register<string>(message =>
                    {
                        Console.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " : " + message);
                    });
                    MessageLogger.Register((SignalRLog log) =>
                    {
                        Console.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " : " + log.Message);
                    });

                    faxAgent.OnStart(args);
                    Console.WriteLine("Press Enter key to stop program");
                    Console.Read();
                    faxAgent.OnStop();
                }
                else
                {
                    // ServiceBase.Run hands the instance to the service control manager.
                    Run(faxAgent);
                }

            }
            catch (Exception ex)
            {
                // Exceptions that escape startup are printed, then reported with the current user
                // context when one exists.
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);
                ManageUnhandledException(ex, _userContextManager?.Current);
            }
        }

        protected override void StartAgentService()
        {
            base.StartAgentService();
            // After a failed logon no manager is created; the health monitor then sees a null
            // incoming manager and restarts the agent.
            if (!LogonUser()) return;

            // Managers are built only when null, so a repeated start keeps the running ones; each
            // gets the logged-on credentials and context before Initialize.
            if (_faxInManager == null)
            {
                _faxInManager = new FaxInManager
                {
                    Credential = _userContextManager.CurrentCredentials,
                    UserContext = _userContextManager.Current
                };

                _faxInManager.Initialize();
            }
            if (_faxOutManager == null)
            {
                _faxOutManager = new FaxOutManager()
                {
                    Credential = _userContextManager.CurrentCredentials,
                    UserContext = _userContextManager.Current
                };

                _faxOutManager.Initialize();
            }
        }

        protected override void StopAgentService(bool forceLogOffUser)
        {
            MessageLogger.Send("Stop Agent");
            base.StopAgentService(forceLogOffUser);

            try
            {
                if (_faxInManager != null)
                {
                    MessageLogger.Send("Terminate Fax In.");
                    _faxInManager.Terminate();
                    _faxInManager = null;
                }
                if (_faxOutManager != null)
                {
                    MessageLogger.Send("Terminate Fax Out.");
                    _faxOutManager.Terminate();
                    _faxOutManager = null;
                }

                // The user is logged off only on a forced stop or when the token has become
                // invalid.
                if (forceLogOffUser || !IsTokenValid())
                {
                    MessageLogger.Send("Logoff User");
                    LogoffUser();
                }
            }
            catch (Exception ex)
            {
                MessageLogger.Send(ex.Message);
                MessageLogger.Send(ex.StackTrace);
                ManageException(ex, ErrorCode.FaxAgentFailureInStoppingAgentService);
            }

            MessageLogger.Send("Stop Completed");
        }

        protected override void MonitorServiceHealth()
        {
            // WaitOne(0) only polls the stop event; the 30 s wait in finally also returns early
            // once it is set, so a stop ends the loop promptly.
            while (!_serviceTerminatedEvent.WaitOne(0)/*Stop requested => No restart done*/)
            {
                try
                {
                    // Only the incoming manager is checked; when it is null, for example after a
                    // failed logon, the agent is restarted with true.
                    if (_faxInManager == null)
                    {
                        RestartAgentService(true);
                    }
                    else
                    {
                        //Is token valid
                        if (!IsTokenValid() && !IsNoPongReceivedSince2Minutes())
                        {
                            LogInvalidToken();
                            RestartAgentService(true);
                        }
                        else if (IsNoPongReceivedSince2Minutes())
                        {
                            LogRestartWindowsService();

                            //Tempo for log writing
                            System.Threading.Thread.Sleep(1000);
                            Environment.Exit(0);
                        }
                        //Is Agent down ?
                        else if (IsNoPongReceivedSince1Minute())
                        {
                            LogRestartService();
                            RestartAgentService(false);
                        }

                        _faxInManager?.PingNotificationServeur();
                    }
                }
                catch (Exception ex)
                {
                    ManageException(ex, ErrorCode.FaxAgentFailureInStoppingAgentService);
                }
                finally
                {
                    // Check is service is start or stopped
                    // Wait for 30 seconds
                    _serviceTerminatedEvent.WaitOne(30 * 1000);
                }
            }
        }

        /// <summary>
        /// Logs and reports any exception that reaches the app domain uncaught.
        /// </summary>
        private static void FaxAgentUnhandledException(object sender, UnhandledExceptionEventArgs exceptionArguments)
        {
            var ex = (Exception)exceptionArguments.ExceptionObject;
            MessageLogger.Send($"FaxAgentUnhandledException : {ex.Message}");
            MessageLogger.Send(ex.StackTrace);
            ManageUnhandledException(ex, _userContextManager?.Current);
        }

        #region Component initialization

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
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
            ServiceName = "Service1";
        }
        #endregion
    }
}
