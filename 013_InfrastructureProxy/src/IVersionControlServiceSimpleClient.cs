/*
 * Declares synchronous server checks: reading the supported version and server info, two
 * parameterless pings, and registering or unregistering a client workstation instance.
 */
using Infrastructure.DataContract.VersionControl;

namespace Infrastructure.Proxy
{
    public interface IVersionControlServiceSimpleClient
    {
        CurrentServerVersion GetServerSupportedVersion();
        void Ping();
        void PingFacade();
        ServerInfoDataContract ReadServerInfo(ReadServerInfoDataContract request);
        void RegisterCyvivexInstance(ClientWorkstationInfoDataContract request);
        void UnRegisterCyvivexInstance(ClientWorkstationInfoDataContract request);
    }
}
