using System;
using Pharmacy.Presentation.Launcher.Model;
using Pharmacy.Presentation.Launcher.Service;

namespace Pharmacy.Presentation.Launcher.Design
{
    public class DesignServerInfoService : IServerInfoService
    {
        public void GetServerInfo(Guid workStation, Action<ServerInfo, Exception> callback)
        {
            callback(new ServerInfo
                {
                    ServerHost = null,
                    Version = new VersionInfo("1.0.0.0", "1.0.0.0")
                },
                null);
        }
    }
}
