/*
 * Builds the launcher's ServerInfo from the app configuration and the shell executable's file
 * version, and hands it to the callback synchronously on the caller's thread.
 */
using System;
using System.Configuration;
using System.ServiceModel;

using Pharmacy.Infrastructure.Common.VersionManagement;
using Pharmacy.Infrastructure.Common.VersionManagement.Service;

using Pharmacy.Presentation.Launcher.Helper;
using Pharmacy.Presentation.Launcher.Model;

namespace Pharmacy.Presentation.Launcher.Service
{
    /// <summary>
    /// Implementation for the version service
    /// </summary>
    public class ServerInfoService : IServerInfoService
    {
        /// <summary>
        /// Gets the server version.
        /// </summary>
        /// <param name="workStation">id of the workstation</param>
        /// <param name="callback">Callback</param>
        public void GetServerInfo(Guid workStation, Action<ServerInfo, Exception> callback) {
            try {
                var fileVersion = FileVersionInfoHelper.GetFileVersion("bin\\Pharmacy.Presentation.Shell.exe");

                // The encrypted workstation key is stored as SplunkIndex.
                var keyWork = CryptographyHelper.EncryptWorkStationToKeywork(workStation);

                // Missing app settings leave the matching properties null rather than failing.
                ServerInfo info = new ServerInfo {
                    ServerHost = ConfigurationManager.AppSettings["LauncherHost"],
                    Version = new VersionInfo(fileVersion.FileVersion, fileVersion.RemoteVersion),
                    DiagnosticHost = ConfigurationManager.AppSettings["DiagnosticHost"],
                    SplunkIndex = keyWork,
                    SplunkUrl = ConfigurationManager.AppSettings["SplunkUrl"]
                };

                callback(info, null);
            }
            catch (Exception ex) {
                // Any failure is reported as a null info together with the exception, so callbacks
                // must check the exception before using info.
                callback(null, ex);
            }
        }
    }
}
