/*
 * Declares the WCF contract for a client of the remote PharmacyLinkService: three notification
 * calls, none marked one-way, so each waits for the service's reply.
 */
using System;
using System.ServiceModel;
using Infrastructure.DataContract.CDM;

namespace Infrastructure.Proxy
{
    /// <summary>
    /// Name and Namespace, not the interface name, define this contract on the wire.
    /// </summary>
    [ServiceContract(Name = "PharmacyLinkService",
        Namespace = "http://Infrastructure.Services.Contract")]
    public interface IPharmacyLinkServiceSimpleClient
    {
        /// <summary>
        /// Carries no arguments; only the Action tells the service which notification this is.
        /// </summary>
        [OperationContract(Action = "http://Infrastructure.Services.Contract/PharmacyLinkService/TasksAvailable",
            ReplyAction = "http://Infrastructure.Services.Contract/PharmacyLinkService/TasksAvailableResponse")]
        void TasksAvailable();

        [OperationContract(Action="http://Infrastructure.Services.Contract/PharmacyLinkService/InvalidateStore",
            ReplyAction="http://Infrastructure.Services.Contract/PharmacyLinkService/InvalidateStoreResponse")]
        void InvalidateStore(short request);

        [OperationContract(Action = "http://Infrastructure.Services.Contract/PharmacyLinkService/CdmConfigurationChanged",
          ReplyAction = "http://Infrastructure.Services.Contract/PharmacyLinkService/CdmConfigurationChangedResponse")]
        void CdmConfigurationChanged(ConfigurationChanged request);
    }
}
