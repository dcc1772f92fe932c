/*
 * Thin WCF client for the version-control service that forwards each request to the matching
 * operation on the channel inherited from CredentialChannel. Each operation passes the channel's
 * method and the unchanged request to the inherited Execute and returns its response.
 * EndPointAddress exposes the endpoint address for reading and replacing.
 */
using System;
using System.Linq;
using Infrastructure.Interface;
using System.ServiceModel;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Message;
using Infrastructure.Common.Interfaces;
using Infrastructure.Common.Service;
using Infrastructure.DataContract.VersionControl;
using Infrastructure.DataContract.Common;

namespace Infrastructure.Proxy
{
    /// <summary>
    /// Declared without an access modifier, so the class is internal to its assembly.
    /// </summary>
    class VersionControlServiceClient : CredentialChannel<IVersionControlServiceClientChannel>, IEndPointAddress, IVersionControlService, IRequestResponseService
    {
        public VersionControlServiceClient(Func<IServiceCallManager> serviceCallManagerFactory, IServiceCredentialProvider serviceCredential)
            : base(serviceCallManagerFactory, serviceCredential)
        { }

        public EndpointAddress EndPointAddress
        {
            get { return this.Endpoint.Address; }
            set { this.Endpoint.Address = value; }
        }

        /// <summary>
        /// Get the server supported version from the Infrastructure.
        /// </summary>
        public Response<CurrentServerVersion> GetServerSupportedVersion(Request<EmptyDataContract> request)
        {
            // The channel operation is passed as a method group, so Execute decides when, and
            // whether, it runs.
            return this.Execute<Request<EmptyDataContract>, Response<CurrentServerVersion>>(this.Channel.GetServerSupportedVersion, request);
        }

        public Response<EmptyDataContract> Ping(Request<EmptyDataContract> request)
        {
            return this.Execute<Request<EmptyDataContract>, Response<EmptyDataContract>>(this.Channel.Ping, request);
        }

        public Response<EmptyDataContract> PingFacade(Request<EmptyDataContract> request)
        {
            return this.Execute<Request<EmptyDataContract>, Response<EmptyDataContract>>(this.Channel.PingFacade, request);
        }

        public Response<ServerInfoDataContract> ReadServerInfo(Request<ReadServerInfoDataContract> request)
        {
            return this.Execute<Request<ReadServerInfoDataContract>, Response<ServerInfoDataContract>>(this.Channel.ReadServerInfo, request);
        }

        /// <summary>
        /// RegisterCyvivexInstance and UnRegisterCyvivexInstance send a request holding a tenant
        /// name and workstation id and get back an empty contract. CyvivexClientStatsServiceProxy
        /// and VersionControlServiceSimpleClient call these same operations.
        /// </summary>
        public Response<EmptyDataContract> RegisterCyvivexInstance(Request<ClientWorkstationInfoDataContract> request)
        {
            return this.Execute<Request<ClientWorkstationInfoDataContract>, Response<EmptyDataContract>>(this.Channel.RegisterCyvivexInstance, request);
        }

        public Response<EmptyDataContract> UnRegisterCyvivexInstance(Request<ClientWorkstationInfoDataContract> request)
        {
            return this.Execute<Request<ClientWorkstationInfoDataContract>, Response<EmptyDataContract>>(this.Channel.UnRegisterCyvivexInstance, request);
        }
    }
}
