/*
 * Starts a BatchSendToDispenser workflow for a group and surfaces one request from it as an event.
 * ExecuteSendToDispenser passes the dispenser parameters and the group id under the names
 * "SendToDispenserParam" and "GroupUniqueIdParam". InitializeCore registers
 * "ValidatePatientsRxsStateNotification" before the base setup. Its handler forwards the request
 * with its context, then raises a state refresh. No completion override exists, so completion
 * follows the base class.
 */
using System;
using System.Collections.Generic;
using Infrastructure.Client.Security;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Enum;
using Pharmacy.DataContract.Dispenser;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.Module.Prescription.Interface;
using Infrastructure.Workflow.Client.Interface;
using Pharmacy.Presentation.Proxy;

namespace Pharmacy.Presentation.Module.Prescription.Proxy
{
    public class GroupBatchSendToDispenserWorkflowProxy : GroupBatchWorkflowProxyBase, IGroupBatchSendToDispenserWorkflowProxy
    {
        public GroupBatchSendToDispenserWorkflowProxy(
            Func<IUserContextManager> userContextManagerFactory,
            Func<IWorkflowClientProxy> clientProxyFactory,
            Func<IWorkflowSlaveEventProvider> workflowSlaveEventProviderFactory,
            Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory)
            : base(userContextManagerFactory, clientProxyFactory, workflowSlaveEventProviderFactory, workflowDataContextProviderFactory)
        {
        }

        #region Overrides of WorkflowSlaveEntityProxyBase

        public override void InitializeManageWorkflow(out WorkflowType workflowType, out ViewState viewState)
        {
            // Must name the same workflow type that ExecuteSendToDispenser passes to
            // CreateWorkflow.
            workflowType = WorkflowType.BatchSendToDispenser;
            viewState = ViewState.Update;
        }

        #endregion

        #region Implementation of IGroupBatchSendToDispenserWorkflowProxy

        public void ExecuteSendToDispenser(WorkflowMasterIdentifier workflowMasterIdentifier, SendToDispenserDataContract sendToDispenserParam, Guid groupUniqueId)
        {
            // The send-to-dispenser contract goes in as given. The group id uses the shared
            // "GroupUniqueIdParam" key.
            this.CreateWorkflow(
                WorkflowType.BatchSendToDispenser,
                workflowMasterIdentifier,
                new List<WorkflowParameter>()
                    {
                        new WorkflowParameter() { Name = @"SendToDispenserParam", Value = sendToDispenserParam },
                        new WorkflowParameter() { Name = @"GroupUniqueIdParam", Value = groupUniqueId }
                    });
        }

        public override void InitializeCore()
        {
            // The request name has no dotted prefix, unlike those of the other proxies. It must
            // match the string the handler raises, character for character.
            this.AddRequest(@"ValidatePatientsRxsStateNotification", RequestValidatePatientsRxsStateNotification);

            base.InitializeCore();
        }

        private void RequestValidatePatientsRxsStateNotification(WorkflowRequestDataContract request, IWorkflowDataContext workflowDataContext)
        {
            // Reuses the registered name as the event's request name, then refreshes state once
            // listeners have the request.
            this.RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs(@"ValidatePatientsRxsStateNotification", request, workflowDataContext));
            this.RaiseOnRefreshState(workflowDataContext);
        }

        #endregion
    }
}
