/*
 * Registers or unregisters a workstation for a tenant with the version-control service, and
 * retries a call that times out. Each public method picks one service operation.
 * ExecuteOnNewChannel opens a fresh channel for that operation, and Execute builds the request
 * from the tenant name and workstation id and invokes the operation up to three times. A success
 * ends the loop and the response is discarded. Only a timeout leads to another attempt; any other
 * exception leaves at once and makes the channel abort.
 */
using System;
using Infrastructure.Common.Service;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.VersionControl;
using Infrastructure.Interface;

namespace Infrastructure.Proxy
{
    public class CyvivexClientStatsServiceProxy : System.ServiceModel.ClientBase<IVersionControlService>, ICyvivexClientStatsServiceProxy
    {
        public void RegisterCyvivexInstance(string tenantName, Guid workstationId)
        {
            // The lambda returns the operation bound to the channel it is given, so the call runs
            // on the channel that ExecuteOnNewChannel has just created.
            this.ExecuteOnNewChannel(tenantName, workstationId, versionControlService => versionControlService.RegisterCyvivexInstance);
        }

        public void UnRegisterCyvivexInstance(string tenantName, Guid workstationId)
        {
            this.ExecuteOnNewChannel(tenantName, workstationId, versionControlService => versionControlService.UnRegisterCyvivexInstance);
        }

        /// <summary>
        /// A new channel is created on every call and is closed, or aborted, once the call ends.
        /// </summary>
        private void ExecuteOnNewChannel(string tenantName, Guid workstationId, Func<IVersionControlService, ExecuteServiceCallDelegate<Request<Infrastructure.DataContract.VersionControl.ClientWorkstationInfoDataContract>, Response<Infrastructure.DataContract.Common.EmptyDataContract>>> selectCall)
        {
            var versionControlService = CreateChannel();
            var channel = (System.ServiceModel.ICommunicationObject)versionControlService;
            try
            {
                this.Execute(tenantName, workstationId, selectCall(versionControlService));
                channel.Close();
            }
            catch
            {
                // Abort is used instead of Close after a failure, because closing a faulted WCF
                // channel throws and would hide the original exception.
                channel.Abort();
                throw;
            }
        }

        private void Execute(string tenantName, Guid workstationId, ExecuteServiceCallDelegate<Request<Infrastructure.DataContract.VersionControl.ClientWorkstationInfoDataContract>, Response<Infrastructure.DataContract.Common.EmptyDataContract>> callServiceDelegate)
        {
            var clientWorkstationInfoDataContractRequest = new Request<ClientWorkstationInfoDataContract>();
            // The request is built once and sent unchanged on each attempt.
            clientWorkstationInfoDataContractRequest.DataContract = new ClientWorkstationInfoDataContract { TenantName = tenantName, WorkStationId = workstationId };

            Exception timeoutException = null;
            bool serverResponded = false;
            // Example: a timeout on attempt 1 and a success on attempt 2 set serverResponded and
            // end the loop with no throw. Timeouts on all three attempts leave the last one stored
            // for the rethrow below.
            for (int i = 0; i < 3 && !serverResponded; i++)
            {
                try
                {
                    callServiceDelegate(clientWorkstationInfoDataContractRequest);
                    serverResponded = true;
                }
                catch (TimeoutException ex)
                {
                    timeoutException = ex;
                }
            }
            
            // if we couldn't reach the server after three times, let's throw the exception to the caller
            if (!serverResponded && timeoutException != null)
                throw timeoutException;
        }
    }
}
