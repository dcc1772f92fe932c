/*
 * Registers the claim and reversal preview request names, the waive-and-discount request and a set
 * of message-only request names on a workflow slave proxy. The named handlers are wired up before
 * base initialization runs. Each handler re-raises its payload and data context through
 * RaiseOnInitializeRequestData, keyed by the same name it was registered under, so one subscriber
 * can tell the requests apart by that string. The waive-and-discount handler also carries the
 * notification and then triggers a state refresh.
 */
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Workflow.Client.Interface;
using Pharmacy.DataContract.Workflow;
using System;

namespace Infrastructure.Workflow.Client
{
    public class ClaimingWorkflowProxyBase : WorkflowSlaveEntityProxyBase
    {
        public ClaimingWorkflowProxyBase(
            Func<Infrastructure.Client.Security.IUserContextManager> userContextManagerFactory,
            Func<IWorkflowClientProxy> clientProxyFactory,
            Func<IWorkflowSlaveEventProvider> workflowSlaveEventProviderFactory,
            Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory)
            : base(userContextManagerFactory,clientProxyFactory,
                  workflowSlaveEventProviderFactory,workflowDataContextProviderFactory)
        {
        }

        /// <summary>
        /// Registers five typed handlers with AddRequest and seven bare names with
        /// AddMessageRequest. It calls base.InitializeCore last, so every entry exists before the
        /// base initialization runs.
        /// </summary>
        public override void InitializeCore()
        {
            // Preview handlers take only the payload and the data context, so they are wrapped as
            // two-argument actions. The waive-and-discount handler below uses the three-argument
            // form, which also receives the notification.
            AddRequest("Claim.Claim.PreviewClaimRequest", 
                new Action<WorkflowRequestDataContract, IWorkflowDataContext>(PreviewClaimRequest));
            AddRequest("Claim.Claim.PreviewClaimResponse",
                new Action<WorkflowRequestDataContract, IWorkflowDataContext>(PreviewClaimResponse));
            AddRequest("Claim.Reversal.PreviewClaimRequest",
                new Action<WorkflowRequestDataContract, IWorkflowDataContext>(PreviewReversalRequest));
            AddRequest("Claim.Reversal.PreviewClaimResponse",
                new Action<WorkflowRequestDataContract, IWorkflowDataContext>(PreviewReversalResponse));
            AddRequest("Claim.Claim.AskWaiveAndDiscountRequest",
                new Action<WorkflowRequestDataContract, IWorkflowDataContext, WorkflowNotification>(AskWaiveAndDiscountClaimRequest));


            // These names get no handler method here; they are only registered through
            // AddMessageRequest.
            AddMessageRequest("Claim.Reversal.DeleteConfirmationRequest");
            AddMessageRequest("Prescription.WorkflowMessage.TorsaTroErrorRequest");
            AddMessageRequest("NmsDeleteConfirmationRequest");

            AddMessageRequest("Prescription.WorkflowMessage.ReasonPrescriptionRequest");
            AddMessageRequest("Prescription.WorkflowMessage.ConfirmInitialMeetingRequest");
            AddMessageRequest("Prescription.WorkflowMessage.SendToDispenserRequest");
            AddMessageRequest("WaiveAndDiscountNotificationRequest");
            base.InitializeCore();
        }

        /// <summary>
        /// The only handler that forwards the notification into the event args and then raises a
        /// state refresh for the same data context, after subscribers have seen the request data.
        /// </summary>
        private void AskWaiveAndDiscountClaimRequest(
            WorkflowRequestDataContract requestClaimTransactions, 
            IWorkflowDataContext workflowDataContext, WorkflowNotification workflowNotification)
        {
            RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs(
                "Claim.Claim.AskWaiveAndDiscountRequest",
                requestClaimTransactions, workflowDataContext, workflowNotification));
            RaiseOnRefreshState(workflowDataContext);
        }

        /// <summary>
        /// Each preview handler passes its registration key as the event name, so the key string
        /// and this literal must be changed together.
        /// </summary>
        private void PreviewClaimRequest(WorkflowRequestDataContract requestBaseClaimRequestDataContract, 
            IWorkflowDataContext workflowDataContext)
        {
            RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs(
                "Claim.Claim.PreviewClaimRequest", 
                requestBaseClaimRequestDataContract, workflowDataContext));
        }

        private void PreviewClaimResponse(WorkflowRequestDataContract requestClaimResponseDataContract, 
            IWorkflowDataContext workflowDataContext)
        {
            RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs(
                "Claim.Claim.PreviewClaimResponse", requestClaimResponseDataContract,
                workflowDataContext));
        }

        private void PreviewReversalRequest(WorkflowRequestDataContract requestBaseClaimRequestDataContract,
            IWorkflowDataContext workflowDataContext)
        {
            RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs(
                "Claim.Reversal.PreviewClaimRequest", 
                requestBaseClaimRequestDataContract, workflowDataContext));
        }

        private void PreviewReversalResponse(WorkflowRequestDataContract requestClaimResponseDataContract,
            IWorkflowDataContext workflowDataContext)
        {
            RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs(
                "Claim.Reversal.PreviewClaimResponse",
                requestClaimResponseDataContract, workflowDataContext));
        }
    }
}
