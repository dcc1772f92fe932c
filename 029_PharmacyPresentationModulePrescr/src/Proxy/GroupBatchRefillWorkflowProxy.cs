/*
 * Starts a GroupBatchRefill workflow for a group and turns its claim waive-and-discount request
 * into an event for listeners. ExecuteGroupBatchRefill passes the refill parameters and the group
 * id as two named parameters. InitializeCore maps "Claim.Claim.AskWaiveAndDiscountRequest" to
 * AskWaiveAndDiscountClaimRequest and registers a TorsaTro error message. When the workflow raises
 * that request, the handler forwards the request data, its context and the notification, then
 * raises a state refresh.
 */
using System;
using System.Collections.Generic;
using Infrastructure.Client.Security;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Enum;
using Infrastructure.Workflow.Client.Interface;
using Pharmacy.DataContract.Group;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.Module.Prescription.Interface;
using Pharmacy.Presentation.Proxy;

namespace Pharmacy.Presentation.Module.Prescription.Proxy
{
    public class GroupBatchRefillWorkflowProxy : GroupBatchWorkflowProxyBase, IGroupBatchRefillWorkflowProxy
    {
        public GroupBatchRefillWorkflowProxy(
            Func<IUserContextManager> userContextManagerFactory,
            Func<IWorkflowClientProxy> clientProxyFactory,
            Func<IWorkflowSlaveEventProvider> workflowSlaveEventProviderFactory,
            Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory)
            : base(userContextManagerFactory, clientProxyFactory, workflowSlaveEventProviderFactory, workflowDataContextProviderFactory)
        {
        }

        #region Public methods

        public void ExecuteGroupBatchRefill(WorkflowMasterIdentifier workflowMasterIdentifier, GroupBatchRefillParametersDataContract groupBatchRefillParam, Guid groupUniqueId)
        {
            // "GroupUniqueIdParam" is the same key the printing and send-to-dispenser proxies use,
            // so each group batch workflow receives the group id under one name.
            this.CreateWorkflow(
                WorkflowType.GroupBatchRefill,
                workflowMasterIdentifier,
                new List<WorkflowParameter>()
                    {
                        new WorkflowParameter() { Name = @"GroupBatchRefillParam", Value = groupBatchRefillParam },
                        new WorkflowParameter() { Name = @"GroupUniqueIdParam", Value = groupUniqueId }
                    });
        }

        #endregion

        #region Overrides of WorkflowEntityProxyBase

        public override void InitializeManageWorkflow(out WorkflowType workflowType, out ViewState viewState)
        {
            workflowType = WorkflowType.GroupBatchRefill;
            viewState = ViewState.Update;
        }

        public override void InitializeCore()
        {
            // This handler takes a third parameter for the workflow notification. Unlike the
            // two-argument handlers elsewhere in this folder, it passes that notification on in
            // the event arguments.
            this.AddRequest(@"Claim.Claim.AskWaiveAndDiscountRequest", this.AskWaiveAndDiscountClaimRequest);
            // Lets the workflow report a TorsaTro error message during the group refill.
            this.AddMessageRequest(@"Patient.WorkflowMessage.TorsaTroErrorRequest");
            base.InitializeCore();
        }

        #endregion 

        private void AskWaiveAndDiscountClaimRequest(WorkflowRequestDataContract requestClaimTransactions, IWorkflowDataContext workflowDataContext, WorkflowNotification workflowNotification)
        {
            // The notification goes into the event arguments alongside the request and context, so
            // listeners receive all three together.
            this.RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs(@"Claim.Claim.AskWaiveAndDiscountRequest", requestClaimTransactions, workflowDataContext, workflowNotification));
            // The refresh comes after the request event, so state is refreshed only once listeners
            // have been handed the request.
            this.RaiseOnRefreshState(workflowDataContext);
        }
    }
}
