using System;
using System.IO;
using System.Text;
using Infrastructure.Client.Security;
using Infrastructure.Common;
using Infrastructure.DataContract.Data;
using Newtonsoft.Json;
using Xunit;

namespace Infrastructure.Client.Tests
{
    /// <summary>
    /// The credential token of an agent: the encrypted Credentials stored in the program's
    /// configuration file. Each run of the manager is an application domain whose configuration
    /// file is a fresh "agent.exe.config".
    /// </summary>
    public class CredentialManagerTests
    {
        private const string ConfigurationXml = "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><appSettings /></configuration>";

        [Fact]
        public void Persist_StoresTheTokenInTheConfigFile_AndRetrieveDecryptsIt()
        {
            var workstationUid = Guid.NewGuid();
            var first = Encrypt(new Credentials { Username = "agent", Password = "secret", WorkstationUid = workstationUid });
            var second = Encrypt(new Credentials { Username = "other", Password = "secret", WorkstationUid = workstationUid });

            RunInAgentDomains(configPath =>
            {
                // No token yet: the manager has no credentials to give.
                Assert.Null(InAgentDomain(configPath, store => store.Retrieve()));

                var retrieved = JsonConvert.DeserializeObject<Credentials>(InAgentDomain(configPath, store =>
                {
                    store.Persist(first);
                    return store.Retrieve();
                }));
                Assert.Contains("CredentialToken", File.ReadAllText(configPath));
                Assert.Equal("agent", retrieved.Username);
                Assert.Equal("secret", retrieved.Password);
                Assert.Equal(workstationUid, retrieved.WorkstationUid);

                // A second token replaces the first one.
                retrieved = JsonConvert.DeserializeObject<Credentials>(InAgentDomain(configPath, store =>
                {
                    store.Persist(second);
                    return store.Retrieve();
                }));
                Assert.Equal("other", retrieved.Username);
            });
        }

        private static string Encrypt(Credentials credentials)
        {
            var algorithm = Cryptography.Instance.CreateTripleDesAlgorithm("<CREDENTIAL_TOKEN_PASSPHRASE>");
            using (var encryptor = algorithm.CreateEncryptor())
            {
                var bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(credentials));
                return Convert.ToBase64String(encryptor.TransformFinalBlock(bytes, 0, bytes.Length));
            }
        }

        private static void RunInAgentDomains(Action<string> test)
        {
            var directory = Path.Combine(Path.GetTempPath(), "credential-manager-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(directory);
            var configPath = Path.Combine(directory, "agent.exe.config");
            File.WriteAllText(configPath, ConfigurationXml);
            // The configuration backup copies the program beside its configuration file as well.
            File.WriteAllText(Path.Combine(directory, "agent.exe"), string.Empty);
            try
            {
                test(configPath);
            }
            finally
            {
                Directory.Delete(directory, true);
            }
        }

        /// <summary>
        /// One run of the agent: a new application domain reads the configuration file afresh
        /// (Mono keeps the appSettings it has read even after RefreshSection).
        /// </summary>
        private static string InAgentDomain(string configPath, Func<CredentialStore, string> run)
        {
            var domain = AppDomain.CreateDomain("agent", null, new AppDomainSetup
            {
                ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                ConfigurationFile = configPath
            });
            try
            {
                return run((CredentialStore)domain.CreateInstanceAndUnwrap(
                    typeof(CredentialStore).Assembly.FullName, typeof(CredentialStore).FullName));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        /// <summary>
        /// Runs the credential manager inside the agent's application domain.
        /// </summary>
        public class CredentialStore : MarshalByRefObject
        {
            private readonly CredentialManager _credentialManager = new CredentialManager();

            public void Persist(string cryptedCredentials)
            {
                _credentialManager.Persist(cryptedCredentials);
            }

            public string Retrieve()
            {
                var credentials = _credentialManager.Retrieve();
                return credentials == null ? null : JsonConvert.SerializeObject(credentials);
            }
        }
    }
}
