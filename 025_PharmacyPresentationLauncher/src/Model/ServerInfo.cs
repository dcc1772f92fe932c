/*
 * A plain holder passed to IServerInfoService callbacks, with the server host, a version pair and
 * diagnostic settings.
 */
namespace Pharmacy.Presentation.Launcher.Model {
    public class ServerInfo {
        public string ServerHost { get; set; }
        public VersionInfo Version { get; set; }
        public string DiagnosticHost { get; set; }
        public string SplunkIndex { get; set; }
        public string SplunkUrl { get; set; }
    }
}
