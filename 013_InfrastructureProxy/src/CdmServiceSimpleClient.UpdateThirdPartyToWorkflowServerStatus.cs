/*
 * Sends CDM update calls only while the user context is active. Each method checks the context,
 * lets ServiceRepair repair the shared _client, runs the operation through ServiceRepair.Execute
 * with the argument wrapped in a Request<T>, and checks the context again before returning the
 * result. The Update methods return the UniqueId from the data contract the service sends back.
 * UpdateWorkflowServerStatus returns nothing. ResetUserContext closes an opened channel and builds
 * a new client, so later calls use the new instance.
 */
using System;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Environment;
using Infrastructure.DataContract.Message;
using Infrastructure.Interface;
using Unity;
using Infrastructure.Common.Context;

namespace Infrastructure.Proxy
{
    /// <summary>
    /// ICdmServiceSimpleClient implementation.
    /// This class lets you call the Cdm service without having to worry about the underlying WCF binding
    /// </summary>
    public partial class CdmServiceSimpleClient : ICdmServiceSimpleClient, IEndPointAddress, ISimpleClientUpdatableUserContext
    {
        /// <summary>
        /// An inactive context returns a default Guid without calling the service. The check after
        /// Execute drops the service's answer if the context went inactive during the call, so the
        /// caller gets a default Guid instead of the UniqueId.
        /// </summary>
        public Guid UpdateThirdParty(ThirdPartyDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return new Guid();
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // _client is passed by reference to both AutoRepair and Execute, so either may swap in
            // another instance. The final argument is true here, as in every method in this file
            // that reads response.DataContract.
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.UpdateThirdParty, new Request<ThirdPartyDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive)
                return new Guid();
            return response.DataContract.UniqueId;
        }

        public Guid UpdateThirdPartySupplier(ThirdPartySupplierDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return new Guid();
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.UpdateThirdPartySupplier, new Request<ThirdPartySupplierDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive)
                return new Guid();
            return response.DataContract.UniqueId;
        }

        public Guid UpdateWarningCode(WarningCodeDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return new Guid();
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.UpdateWarningCode, new Request<WarningCodeDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive)
                return new Guid();
            return response.DataContract.UniqueId;
        }

        public Guid UpdateWorkStation(WorkStationDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return new Guid();
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.UpdateWorkStation, new Request<WorkStationDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive)
                return new Guid();
            return response.DataContract.UniqueId;
        }

        /// <param name="request">Informacion de nodos vivos</param>
        public void UpdateWorkflowServerStatus(ServerNodeInformation request)
        {
            if (!_userContextSensitive.IsActive)
                return;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // Unlike the Update methods, this passes false as the final argument and reads nothing
            // from the response, so there is no second context check.
            ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.UpdateWorkflowServerStatus, new Request<ServerNodeInformation> { DataContract = request }, false);
        }

        #region IUserContextSensitive Methods

        public void ResetUserContext()
        {
            // Only an existing client whose channel is Opened is closed and rebuilt through
            // InitializeClient; a null client, or one in any other state, is left as it is.
            if (_client != null && ((System.ServiceModel.ICommunicationObject)_client).State == System.ServiceModel.CommunicationState.Opened)
            {
                ((System.ServiceModel.ICommunicationObject)_client).Close();
                InitializeClient();
            }
        }
        #endregion
    }
}
