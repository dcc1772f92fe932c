using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Infrastructure.Common;
using Infrastructure.Common.Log;
using Unity;
using Xunit;

namespace Infrastructure.Client.Tests
{
    /// <summary>
    /// The start of an agent as the four agents run it (OnStart, then OnStop, as Main does with
    /// /CONSOLE), in an application domain with the agent's own configuration file.
    /// </summary>
    public class AgentServiceBaseTests
    {
        /// <summary>
        /// Without a logon the agent's service does not run: under Mono the user context manager
        /// cannot even be built (its System.IdentityModel has no WS-Trust types); elsewhere the
        /// missing credentials stop the logon. Either way the start reports why, the health loop
        /// retries, and the stop ends cleanly.
        /// </summary>
        [Fact]
        public void WithoutALogon_TheStartReportsWhy_TheHealthLoopRetries_AndTheStopEndsCleanly()
        {
            var run = RunAgent();

            Assert.Equal("Starting Pharmacy.TestAgent.", run.Messages.First());
            Assert.True(run.Messages.Count > 2, string.Join(" | ", run.Messages));
            Assert.Contains("Pharmacy.TestAgent termination requested.", run.Messages);
        }

        private static AgentRun RunAgent()
        {
            var directory = Path.Combine(Path.GetTempPath(), "agent-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(directory);
            var configPath = Path.Combine(directory, "agent.exe.config");
            File.WriteAllText(configPath, "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><appSettings /></configuration>");
            var domain = AppDomain.CreateDomain("agent", null, new AppDomainSetup
            {
                ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                ConfigurationFile = configPath
            });
            try
            {
                var runner = (AgentRunner)domain.CreateInstanceAndUnwrap(typeof(AgentRunner).Assembly.FullName, typeof(AgentRunner).FullName);
                return runner.Run();
            }
            finally
            {
                AppDomain.Unload(domain);
                Directory.Delete(directory, true);
            }
        }

        [Serializable]
        public class AgentRun
        {
            public List<string> Messages = new List<string>();
        }

        /// <summary>
        /// Starts the agent in its application domain and stops it once the start has reported.
        /// </summary>
        public class AgentRunner : MarshalByRefObject
        {
            public AgentRun Run()
            {
                var run = new AgentRun();
                MessageLogger.Register<string>(message => { lock (run.Messages) { run.Messages.Add(message); } });

                // A plain container: the scan of the program's directory by the common registry
                // (a stand-in here) is not part of the start under test.
                GlobalContainer.Unity = new UnityContainer();
                var agent = new TestAgent();
                agent.Start();
                // The start has reported once a message follows "Starting ...".
                SpinWait.SpinUntil(() => Count(run) > 2, TimeSpan.FromSeconds(60));
                agent.Stop();
                SpinWait.SpinUntil(() => Contains(run, "Pharmacy.TestAgent termination requested."), TimeSpan.FromSeconds(10));

                lock (run.Messages)
                {
                    run.Messages = run.Messages.ToList();
                }
                return run;
            }

            private static bool Contains(AgentRun run, string message)
            {
                lock (run.Messages)
                {
                    return run.Messages.Contains(message);
                }
            }

            private static int Count(AgentRun run)
            {
                lock (run.Messages)
                {
                    return run.Messages.Count;
                }
            }
        }

        /// <summary>
        /// An agent shaped like the four agents: its service starts once the logon succeeds, and
        /// its health loop restarts it while the token is not valid.
        /// </summary>
        public class TestAgent : AgentServiceBase
        {
            protected override string AgentName
            {
                get { return "TestAgent"; }
            }

            public void Start()
            {
                OnStart(new string[0]);
            }

            public void Stop()
            {
                OnStop();
            }

            protected override void StartAgentService()
            {
                base.StartAgentService();
                LogonUser();
            }

            protected override void MonitorServiceHealth()
            {
                while (!_serviceTerminatedEvent.WaitOne(0))
                {
                    if (!IsTokenValid())
                    {
                        RestartAgentService(true);
                    }

                    _serviceTerminatedEvent.WaitOne(200);
                }
            }
        }
    }
}
