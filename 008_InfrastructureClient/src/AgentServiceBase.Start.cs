using System.ComponentModel;
using System.Threading;
using Infrastructure.Client.Security;
using Infrastructure.Common;
using Infrastructure.Common.Exception;
using Infrastructure.Common.Log;
using Infrastructure.DataContract.Enum;
using Infrastructure.Proxy;
using Unity;
using UnityConfiguration;

namespace Infrastructure.Client
{
    /// <summary>
    /// The start of an agent: container, user context manager, first logon, agent service and the
    /// health loop, which runs until the stop.
    /// </summary>
    public partial class AgentServiceBase
    {
        #region - Agent Start. -

        /// <summary>
        /// Runs on the background worker started by OnStart. A failure here is logged and leaves
        /// the service idle; it never reaches the service control manager.
        /// </summary>
        private void StartServiceDoWorkThread(object sender, DoWorkEventArgs e)
        {
            try
            {
                MessageLogger.Send("Starting Pharmacy." + this.AgentName + ".");

                this.ConfigureServiceContainer();

                if (!this.IsAgentActivated())
                {
                    MessageLogger.Send("Pharmacy." + this.AgentName + " is not activated.");
                    return;
                }

                // Without a first logon the health loop starts the agent service when it retries.
                var isLoggedOn = this.FirstLogonUser();
                if (this.LogonUserProblem)
                {
                    return;
                }

                if (isLoggedOn)
                {
                    this.InternalStartAgentService();
                }

                // A stop requested during the start gets no health loop.
                if (this._serviceTerminatedEvent.WaitOne(0))
                {
                    return;
                }

                this._serviceMonitor = new Thread(this.MonitorServiceHealthThread)
                {
                    IsBackground = true,
                    Name = this.AgentName + " health monitor"
                };
                this._serviceMonitor.Start();
            }
            catch (System.Exception exception)
            {
                MessageLogger.Send(exception.Message);
                MessageLogger.Send(exception.StackTrace);
                this.ManageUnhandledException(exception);
            }
        }

        /// <summary>
        /// The registries of the parts, then the client security types and the agent's own
        /// (ConfigureContainer and its overrides).
        /// </summary>
        private void ConfigureServiceContainer()
        {
            // GlobalContainer builds its container with the common registry, whose scan applies the
            // registries of the Infrastructure.* and Pharmacy.* assemblies beside the program; the
            // proxy registries are applied here as well, so the service clients never depend on
            // that scan.
            var container = GlobalContainer.Unity;
            container.Configure(registry =>
            {
                registry.AddRegistry<ProxyRegistry>();
                registry.AddRegistry<ProxyClientRegistry>();
            });
            ClientRegistry.Register(container);

            this.ConfigureContainer();
        }

        /// <summary>
        /// Missing credentials are a logon problem: nothing starts and the stop has nothing to
        /// disconnect. Any other failure (server not reachable) is logged and left to the health
        /// loop, which retries the start.
        /// </summary>
        private bool FirstLogonUser()
        {
            try
            {
                return this.LogonUser();
            }
            catch (ConfigurationJalsavanException exception)
            {
                this.LogonUserProblem = true;
                MessageLogger.Send(exception.Message);
                this.ManageException(exception, ErrorCode.LogonFail);
            }
            catch (System.Exception exception)
            {
                MessageLogger.Send(exception.Message);
                this.ManageException(exception, ErrorCode.LogonFail);
            }

            return false;
        }

        private void MonitorServiceHealthThread()
        {
            try
            {
                this.MonitorServiceHealth();
            }
            catch (System.Exception exception)
            {
                this.ManageUnhandledException(exception);
            }
        }

        #endregion
    }
}
