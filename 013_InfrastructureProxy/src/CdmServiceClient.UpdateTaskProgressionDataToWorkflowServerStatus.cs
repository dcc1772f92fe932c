/*
 * Forwards update requests for task progression, tenants, third parties, warning codes,
 * workstations and workflow server status to the remote service channel. Each public method takes
 * a typed Request, passes the matching Channel operation and that request to the inherited Execute
 * helper, and returns whatever Execute returns. Anything that happens around the remote call is
 * handled in Execute and the channel, not here. This file keeps no state of its own and needs no
 * particular call order.
 */
using System.ServiceModel;
using System.Diagnostics.CodeAnalysis;
using Infrastructure.Common.Service;
using Infrastructure.DataContract.Message;
using Infrastructure.Interface;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Environment;

[module: SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter")]
[module: SuppressMessage("Microsoft.Design", "CA1005:AvoidExcessiveParametersOnGenericTypes")]

namespace Infrastructure.Proxy
{
    internal partial class CdmServiceClient : CredentialChannel<ICdmServiceClientChannel>, IEndPointAddress, ICdmService
    {
        #region ICdmService Members

        /// <summary>
        /// The two type arguments give the request and response shapes. They must match the
        /// signature of the channel operation passed first, or that method group will not convert
        /// to Execute's delegate parameter. Each method below follows the same pattern and changes
        /// only these types and the operation.
        /// </summary>
        public Response<DataContractBase> UpdateTaskProgressionData(Request<TaskProgressionDataDataContract> request)
        {
            return Execute<Request<TaskProgressionDataDataContract>, Response<DataContractBase>>(Channel.UpdateTaskProgressionData, request);
        }

        public Response<DataContractBase> UpdateTaskProgressionDetail(Request<TaskProgressionDetailDataContract> request)
        {
            return Execute<Request<TaskProgressionDetailDataContract>, Response<DataContractBase>>(Channel.UpdateTaskProgressionDetail, request);
        }

        public Response<DataContractBase> UpdateTenant(Request<TenantDataContract> request)
        {
            return Execute<Request<TenantDataContract>, Response<DataContractBase>>(Channel.UpdateTenant, request);
        }

        public Response<DataContractBase> UpdateTenantModule(Request<TenantModuleDataContract> request)
        {
            return Execute<Request<TenantModuleDataContract>, Response<DataContractBase>>(Channel.UpdateTenantModule, request);
        }

        public Response<DataContractBase> UpdateTenantThirdPartyConfiguration(Request<TenantThirdPartyConfigurationDataContract> request)
        {
            return Execute<Request<TenantThirdPartyConfigurationDataContract>, Response<DataContractBase>>(Channel.UpdateTenantThirdPartyConfiguration, request);
        }

        public Response<DataContractBase> UpdateTenantType(Request<TenantTypeDataContract> request)
        {
            return Execute<Request<TenantTypeDataContract>, Response<DataContractBase>>(Channel.UpdateTenantType, request);
        }

        public Response<DataContractBase> UpdateThirdParty(Request<ThirdPartyDataContract> request)
        {
            return Execute<Request<ThirdPartyDataContract>, Response<DataContractBase>>(Channel.UpdateThirdParty, request);
        }

        public Response<DataContractBase> UpdateThirdPartySupplier(Request<ThirdPartySupplierDataContract> request)
        {
            return Execute<Request<ThirdPartySupplierDataContract>, Response<DataContractBase>>(Channel.UpdateThirdPartySupplier, request);
        }

        public Response<DataContractBase> UpdateWarningCode(Request<WarningCodeDataContract> request)
        {
            return Execute<Request<WarningCodeDataContract>, Response<DataContractBase>>(Channel.UpdateWarningCode, request);
        }

        public Response<DataContractBase> UpdateWorkStation(Request<WorkStationDataContract> request)
        {
            return Execute<Request<WorkStationDataContract>, Response<DataContractBase>>(Channel.UpdateWorkStation, request);
        }

        /// <summary>
        /// Unlike the other updates, this one returns Response&lt;EmptyDataContract&gt; instead of
        /// Response&lt;DataContractBase&gt;, and its request carries a ServerNodeInformation. Its
        /// type arguments change to match.
        /// </summary>
        public Response<EmptyDataContract> UpdateWorkflowServerStatus(Request<ServerNodeInformation> request)
        {
            return Execute<Request<ServerNodeInformation>, Response<EmptyDataContract>>(Channel.UpdateWorkflowServerStatus, request);
        }

        #endregion
    }
}
