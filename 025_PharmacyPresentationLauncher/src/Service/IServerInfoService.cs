/*
 * Declares a ServerInfo lookup for a workstation Guid, delivered with an Exception through a
 * callback.
 */
using System;
using Pharmacy.Presentation.Launcher.Model;

namespace Pharmacy.Presentation.Launcher.Service
{
    public interface IServerInfoService
    {
        void GetServerInfo(Guid workStation, Action<ServerInfo, Exception> callback);
    }
}
