using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Pharmacy.Setup.Client.Config.Manager;
using Pharmacy.Setup.Client.Config.ViewModel;
using Xunit;

namespace Pharmacy.Setup.Client.Config.Tests
{
    /// <summary>
    /// The configuration job: the previous shell settings are read, the parameters override them,
    /// and Configure writes them back into the shell's config file.
    /// </summary>
    public class ConfigManagerTests : IDisposable
    {
        private const string WorkstationUid = "11111111-1111-1111-1111-111111111111";

        private readonly DirectoryInfo _folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "config-" + Guid.NewGuid().ToString("N")));

        private string ShellConfigPath => Path.Combine(_folder.FullName, "Pharmacy.Presentation.Shell.exe.config");

        private void WriteShell(string extraSetting)
        {
            File.WriteAllText(Path.Combine(_folder.FullName, "Pharmacy.Presentation.Shell.exe"), string.Empty);
            File.WriteAllText(ShellConfigPath,
@"<?xml version=""1.0"" encoding=""utf-8""?>
<configuration>
  <appSettings>
    <add key=""WorkstationUid"" value=""old"" />
    <add key=""IssuerIdentity"" value=""old"" />
    <add key=""NotificationServer"" value=""https://old-server/signalr"" />" + extraSetting + @"
  </appSettings>
  <system.serviceModel>
    <client>
      <endpoint name=""PatientServiceEndPoint"" address=""https://old-server/Pharmacy/Services/PatientService.svc"" binding=""basicHttpBinding"" contract=""Infrastructure.Interface.IPatientService"" />
      <endpoint name=""DiagnosticLogServiceHttpsEndPoint"" address=""https://diag-server/Diagnostic/DiagnosticLogService.svc"" binding=""basicHttpBinding"" contract=""Infrastructure.Interface.Diagnostic.IDiagnosticLogService"" />
    </client>
  </system.serviceModel>
</configuration>");
        }

        private static ConfigManager Configure(DirectoryInfo folder)
        {
            ParametersManager.Parse(new[] { "/LocalOnly", "/Unsecured", "/ServerEndPoint=127.0.0.1", "/WorkstationUid=" + WorkstationUid });
            var configManager = new ConfigManager(folder);
            configManager.Initialize();
            configManager.Configure();
            return configManager;
        }

        private string Setting(XDocument config, string key)
        {
            return config.Descendants("add").Single(a => (string)a.Attribute("key") == key).Attribute("value").Value;
        }

        [Fact]
        public void Configure_ReadsThePreviousShellSettingsAndWritesTheNewOnes()
        {
            WriteShell(string.Empty);

            var configManager = Configure(_folder);

            // Read from the shell's config, then overridden by the parameters.
            Assert.Equal("diag-server", configManager.DiagnosticServer);
            Assert.Equal("127.0.0.1", configManager.ServerEndPoint);
            Assert.False(configManager.IsSecured);
            Assert.Equal("Workstation 1", configManager.FindWorkstationKeyByUid(WorkstationUid));

            var config = XDocument.Load(ShellConfigPath);
            Assert.Equal(WorkstationUid, Setting(config, "WorkstationUid"));
            Assert.Equal("localhost", Setting(config, "IssuerIdentity"));
            Assert.Equal("http://127.0.0.1/signalr", Setting(config, "NotificationServer"));
            var addresses = config.Descendants("endpoint").ToDictionary(e => (string)e.Attribute("name"), e => (string)e.Attribute("address"));
            Assert.Equal("http://127.0.0.1/Pharmacy/Services/PatientService.svc", addresses["PatientServiceEndPoint"]);
            // The diagnostic endpoint only takes the diagnostic server's host.
            Assert.Equal("https://diag-server/Diagnostic/DiagnosticLogService.svc", addresses["DiagnosticLogServiceHttpsEndPoint"]);
        }

        [Fact]
        public void Configure_LeavesTheFileUnchangedWhenAnAppSettingHoldsAnUnknownUri()
        {
            WriteShell(@"
    <add key=""OtherUrl"" value=""https://old-server/other"" />");
            var before = File.ReadAllText(ShellConfigPath);

            Configure(_folder);

            Assert.Equal(before, File.ReadAllText(ShellConfigPath));
        }

        [Fact]
        public void Configure_FallsBackToTheLiveConfigWhenTheBackupIsMalformed()
        {
            WriteShell(string.Empty);
            Directory.CreateDirectory(Path.Combine(_folder.FullName, "Backup\\"));
            File.WriteAllText(Path.Combine(_folder.FullName, "Backup\\", "Pharmacy.Presentation.Shell.exe") + ".config", "<configuration>");

            var configManager = Configure(_folder);

            Assert.Equal("diag-server", configManager.DiagnosticServer);
        }

        [Fact]
        public void TryLoadExternalConfigFile_AcceptsAServerListWithAnXmlDeclaration()
        {
            File.WriteAllText(Path.Combine(_folder.FullName, "CyvivexClientConfig.xml"),
@"<?xml version=""1.0"" encoding=""utf-8""?>
<Servers>
  <Server EndPoint=""server1"" IsSecured=""true"" />
</Servers>");

            CyvivexClientExternalConfig.TryLoadExternalConfigFile(_folder.FullName);

            Assert.True(CyvivexClientExternalConfig.IsExternalConfigFile);
            Assert.Equal("server1", Assert.Single(CyvivexClientExternalConfig.ExternalConfigs).EndPoint);
        }

        public void Dispose()
        {
            _folder.Delete(true);
        }
    }
}
