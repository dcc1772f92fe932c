/*
 * Runs the dispenser agent either as a Windows service or as a console program, the latter when a
 * debugger is attached or a "/CONSOLE" argument is given. Starting the agent logs on a user and
 * creates one DispenserJobManager from that user's credentials and context. Stopping it terminates
 * the manager and may log the user off. A health loop runs every 30 seconds: it restarts the agent
 * or exits the process depending on token validity and how long no pong has been received, then
 * pings the notification server.
 */
using System;
using System.ComponentModel;
using System.Configuration.Install;
using System.Diagnostics;
using System.Linq;
using Infrastructure.Common;
using Infrastructure.Common.Log;
using Infrastructure.Client;
using System.ServiceProcess;
using Pharmacy.Dispensing;
using Unity;
using Unity.Lifetime;
using Infrastructure.Client.Security;
using Log = Infrastructure.Common.Log.MessageLogger;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DispenserAgent
{
    /// <summary>
    /// Agent de communication système avec le dispenser
    /// </summary>
    public class PharmacyDispenserAgent : AgentServiceBase
    {
        /// <summary>
        /// Set only by StartAgentService after a successful LogonUser and reset to null by
        /// StopAgentService; a null value makes MonitorServiceHealth restart the agent.
        /// </summary>
        private DispenserJobManager _dispenserManager;

        #region Constructeur

        /// <summary>
        /// Constructeur
        /// </summary>
        public PharmacyDispenserAgent()
        {
            InitializeComponent();
        }

        #endregion

        #region Méthodes

        /// <summary>
        /// Méthode lancée au démarrage
        /// </summary>
        /// <param name="args"></param>
        static void Main(string[] args)
        {
            try
            {                
                // Subscribed before anything else so that exceptions escaping on other threads are
                // logged and passed to the base class handler.
                AppDomain.CurrentDomain.UnhandledException += DispenserAgentUnhandledException;
                var service = new PharmacyDispenserAgent();
                // The argument test ignores case, so "/console" also selects console mode, where
                // log messages are printed with a millisecond timestamp.
                if (Debugger.IsAttached || args.Any(i => string.Equals(i, "/CONSOLE", StringComparison.OrdinalIgnoreCase)))
                {
                    Log.Register<string>(message => Console.WriteLine($"{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff")} : {message}"));
                    Log.Register<SignalRLog>(log => Console.WriteLine($"{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff")} : {log.Message}"));
                    service.OnStart(args);
                    Console.WriteLine("Press Enter key to stop program");
                    // Blocks the main thread until console input arrives, then the service is
                    // stopped in the same process.
                    Console.Read();
                    service.OnStop();
                }
                else
                {
                    // Hands control to the Windows Service Control Manager, which drives start and
                    // stop.
                    ServiceBase.Run(service);
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.Message);
                Console.WriteLine(exception.StackTrace);
                // The null-conditional cast passes a null user context when no user context
                // manager exists.
                AgentServiceBase.ManageUnhandledException(exception, ((IUserContextManager)_userContextManager)?.Current);
            }
        }

        protected override string AgentName => "DispenserAgent";

        protected override void ConfigureContainer()
        {
            base.ConfigureContainer();
            // The container-controlled lifetime makes every resolve of IDispenserAdapter return
            // one shared DispenserAdapter.
            GlobalContainer.Unity.RegisterType<IDispenserAdapter, DispenserAdapter>(new ContainerControlledLifetimeManager());
        }

        #endregion

        #region AgentServiceBase

        /// <summary>
        /// Lance le service agent
        /// </summary>
        protected override void StartAgentService()
        {
            base.StartAgentService();

            // Lance le DispenserJobManager
            if (_dispenserManager == null && LogonUser())
            {
                _dispenserManager = new DispenserJobManager();
                // The manager receives the logged-on user's credentials and context before
                // Initialize is called.
                _dispenserManager.Credential = _userContextManager.CurrentCredentials;
                _dispenserManager.UserContext = ((IUserContextManager)_userContextManager).Current;
                _dispenserManager.Initialize();
            }
        }

        /// <summary>
        /// Arrêt du service agent
        /// </summary>
		protected override void StopAgentService(bool forceLogOffUser)
        {
            base.StopAgentService(forceLogOffUser);
            if (_dispenserManager != null)
            {
                try
                {
                    Log.Send("Stopping " + AgentName + " service");
                    _dispenserManager.Terminate();
                    _dispenserManager = null;
                    // The user is logged off only when forced or when the token is no longer
                    // valid; otherwise the session is kept.
                    if (forceLogOffUser || !IsTokenValid())
                        LogoffUser();
                }
                catch (Exception exception)
                {
                    Log.Send(exception.Message);
                    Log.Send(exception.StackTrace);
                    // Termination errors are logged and reported with the dispenser agent error
                    // code instead of propagating to the caller.
                    ManageException(exception, ErrorCode.BG_SERVICE_7706_ERREUR_DISPENSER_AGENT);
                }
            }
        }

        /// <summary>
        /// Verification de la configuration du DispenserAgent
        /// </summary>
        protected override void MonitorServiceHealth()
        {
            // Boucle principale
            while (!_serviceTerminatedEvent.WaitOne(0))
            {
                try
                {
                    // verification de la validitée du token
                    if (_dispenserManager == null)
                    {
                        // No manager exists, for example after a failed logon, so a restart with
                        // true is requested, as for an invalid token.
                        RestartAgentService(true);
                    }
                    else
                    {
                        // Si le token n'est pas valide et il n'y a pas deja eu de no pong depuis 2 minutes
                        if (!IsTokenValid() && !IsNoPongReceivedSince2Minutes())
                        {
                            // The token is invalid while pongs are still arriving within two
                            // minutes, so the agent is restarted with true.
                            LogInvalidToken();
                            RestartAgentService(true);
                        }
                        else if (IsNoPongReceivedSince2Minutes())
                        {
                            // This test precedes the one-minute test, so the one-minute branch
                            // only runs for silences between one and two minutes; a two-minute
                            // silence ends the whole process after a one-second pause.
                            LogRestartWindowsService();
                            // Arrete brutalement le service
                            System.Threading.Thread.Sleep(1000);
                            System.Environment.Exit(0);
                        }
                        else if (IsNoPongReceivedSince1Minute())
                        {
                            LogRestartService();
                            // Restarts with false, leaving the logon to depend on token validity
                            // in StopAgentService.
                            RestartAgentService(false);
                        }
                        if (_dispenserManager != null)
                        {
                            // The field is checked again because a restart above may have left it
                            // null.
                            _dispenserManager.PingNotificationServeur();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Any exception in a cycle is reported and the loop continues after the usual
                    // wait.
                    ManageException(exception, ErrorCode.BG_SERVICE_7706_ERREUR_DISPENSER_AGENT);
                }
                finally
                {
                    // Attend 30 secondes (ou si le service se termine) avant le prochain cycle
                    _serviceTerminatedEvent.WaitOne(30000);
                }
            }
        }

        #endregion

        private static void DispenserAgentUnhandledException(object sender, UnhandledExceptionEventArgs exceptionArguments)
        {
            // The cast assumes the thrown object is an Exception.
            var exception = (Exception)exceptionArguments.ExceptionObject;            
            Log.Send(string.Format("DispenserAgentUnhandledException : {0}", exception.Message));
            Log.Send(exception.StackTrace);
            AgentServiceBase.ManageUnhandledException(exception, ((IUserContextManager)_userContextManager)?.Current);
        }

        #region Disposable

        private IContainer components = null;

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal, not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ServiceName = "Service1";
        }

        #endregion
    }
}
