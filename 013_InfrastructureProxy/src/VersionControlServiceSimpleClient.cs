/*
 * Wraps the version-control service for callers, resolving it from a Unity container and running
 * each call only while the user context is active. Each operation goes through
 * ServiceRepair.AutoRepair and then ServiceRepair.Execute, with the client passed by reference.
 * The two reads check the context again afterwards and return the response's payload. Ping,
 * PingFacade, RegisterCyvivexInstance and UnRegisterCyvivexInstance return nothing.
 * ResetUserContext closes an open client and resolves a fresh one.
 */
using Infrastructure.Common.Context;
using Infrastructure.Common.Interfaces;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.VersionControl;
using Infrastructure.Interface;
using Unity;

namespace Infrastructure.Proxy
{
    public class VersionControlServiceSimpleClient : IVersionControlServiceSimpleClient, IEndPointAddress, ISimpleClientUpdatableUserContext
    {
        /// <summary>
        /// Not readonly, because the ServiceRepair helpers can replace it through ref and
        /// ResetUserContext replaces it.
        /// </summary>
        private IVersionControlService _client;
        private readonly IUnityContainer _container;
        private readonly IUserContextSensitive _userContextSensitive;

        public VersionControlServiceSimpleClient(IUnityContainer container)
        {
            _container = container;
            _userContextSensitive = _container.Resolve<IUserContextSensitive>();

            if (_client == null)
                InitializeClient();
        }

        private void InitializeClient()
        {
            _client = _container.Resolve<IVersionControlService>();
        }

        public System.ServiceModel.EndpointAddress EndPointAddress
        {
            get { return ((IEndPointAddress)_client).EndPointAddress; }
            // Both accessors cast the held client to IEndPointAddress, so a resolved service
            // without that interface makes them throw InvalidCastException.
            set { ((IEndPointAddress)_client).EndPointAddress = value; }
        }

        public CurrentServerVersion GetServerSupportedVersion()
        {
            // Returns null both when the context is inactive before the call and when it becomes
            // inactive during it, so null does not tell the caller which case happened.
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IVersionControlService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<IVersionControlService>.Execute<Request<EmptyDataContract>, Response<CurrentServerVersion>>(ref _client, _container, _client.GetServerSupportedVersion, new Request<EmptyDataContract>() { DataContract = new EmptyDataContract() }, true);
            if (!_userContextSensitive.IsActive) return null;
            return result.DataContract;
        }

        public void Ping()
        {
            if (!_userContextSensitive.IsActive) return;
            ServiceRepair<IVersionControlService>.AutoRepair(ref _client, _container, false);
            // The void operations pass false as the last argument to Execute, where the reads pass
            // true. They skip the second context check because there is nothing to return.
            ServiceRepair<IVersionControlService>.Execute<Request<EmptyDataContract>, Response<EmptyDataContract>>(ref _client, _container, _client.Ping, new Request<EmptyDataContract>() { DataContract = new EmptyDataContract() }, false);
        }

        public void PingFacade()
        {
            if (!_userContextSensitive.IsActive) return;
            ServiceRepair<IVersionControlService>.AutoRepair(ref _client, _container, false);
            ServiceRepair<IVersionControlService>.Execute<Request<EmptyDataContract>, Response<EmptyDataContract>>(ref _client, _container, _client.PingFacade, new Request<EmptyDataContract>() { DataContract = new EmptyDataContract() }, false);
        }

        public ServerInfoDataContract ReadServerInfo(ReadServerInfoDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IVersionControlService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<IVersionControlService>.Execute<Request<ReadServerInfoDataContract>, Response<ServerInfoDataContract>>(ref _client, _container, _client.ReadServerInfo, new Request<ReadServerInfoDataContract>() { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return result.DataContract;
        }

        /// <summary>
        /// The caller supplies the whole ClientWorkstationInfoDataContract here.
        /// CyvivexClientStatsServiceProxy instead builds it from a tenant name and workstation id
        /// and retries timeouts itself.
        /// </summary>
        public void RegisterCyvivexInstance(ClientWorkstationInfoDataContract request)
        {
            if (!_userContextSensitive.IsActive) return;
            ServiceRepair<IVersionControlService>.AutoRepair(ref _client, _container, false);
            ServiceRepair<IVersionControlService>.Execute<Request<ClientWorkstationInfoDataContract>, Response<EmptyDataContract>>(ref _client, _container, _client.RegisterCyvivexInstance, new Request<ClientWorkstationInfoDataContract>() { DataContract = request }, false);
        }

        public void UnRegisterCyvivexInstance(ClientWorkstationInfoDataContract request)
        {
            if (!_userContextSensitive.IsActive) return;
            ServiceRepair<IVersionControlService>.AutoRepair(ref _client, _container, false);
            ServiceRepair<IVersionControlService>.Execute<Request<ClientWorkstationInfoDataContract>, Response<EmptyDataContract>>(ref _client, _container, _client.UnRegisterCyvivexInstance, new Request<ClientWorkstationInfoDataContract>() { DataContract = request }, false);
        }

        public void ResetUserContext()
        {
            if (_client == null) return;
            // An opened client is closed before a new one is resolved, so the old channel is
            // released rather than left open. A client in any other state is kept.
            if (((System.ServiceModel.ICommunicationObject)_client).State == System.ServiceModel.CommunicationState.Opened)
            {
                ((System.ServiceModel.ICommunicationObject)_client).Close();
                InitializeClient();
            }
        }
    }
}
