/*
 * Slave proxy for batch pre-authorized refill workflows. It registers the error and completed
 * requests it handles and identifies itself as a BatchPreAuthorizedRefills workflow in update view
 * state. It starts a batch from one refill request and, when a workflow finishes, raises a state
 * refresh followed by a completion event.
 */
using Infrastructure.Client.Security;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client.Enum;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Prescription;
using Pharmacy.DataContract.Workflow;
using System;
using System.Collections.Generic;

namespace Infrastructure.Workflow.Client.Proxy.Prescription
{
    /// <summary>
    /// Batch Pre-Authorized Refills WorkflowProxy
    /// </summary>
    public class BatchPreAuthorizedRefillsWorkflowProxy : WorkflowSlaveEntityProxyBase, IBatchPreAuthorizedRefillsWorkflowProxy
    {
        public BatchPreAuthorizedRefillsWorkflowProxy(Func<IUserContextManager> userContextManagerFactory, Func<IWorkflowClientProxy> clientProxyFactory, Func<IWorkflowSlaveEventProvider> workflowSlaveEventProviderFactory, Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory)
            : base(userContextManagerFactory, clientProxyFactory, workflowSlaveEventProviderFactory, workflowDataContextProviderFactory)
        { }
        public override void InitializeCore()
        {
            AddMessageRequest("Patient.WorkflowMessage.TorsaTroErrorRequest");
            AddCompletedRequest();
            base.InitializeCore();
        }

        public override void InitializeManageWorkflow(out WorkflowType workflowType, out ViewState viewState)
        {
            workflowType = WorkflowType.BatchPreAuthorizedRefills;
            viewState = ViewState.Update;
        }
        /// <summary>
        /// Wraps the request in a single parameter named PreAuthorizedRefillsParam and creates a
        /// batch under the master identifier of the given consultation context, passing false to
        /// CreateBatchWorkflow as is. consultationPatientFile must not be null, since its
        /// MasterIdentifier is read.
        /// </summary>
        public void RenewRequest(IWorkflowDataContext consultationPatientFile, WorkflowPreAuthorizedRefillsDataContract preAuthorizedRefillsRequest)
        {
            var parameters = new List<WorkflowParameter>
            {
                { new WorkflowParameter{Name = "PreAuthorizedRefillsParam", Value = preAuthorizedRefillsRequest} }
            };
            CreateBatchWorkflow(WorkflowType.BatchPreAuthorizedRefills, consultationPatientFile.MasterIdentifier, false, parameters);
        }
        /// <summary>
        /// The refresh event is raised before the completion event. Completion carries a request
        /// contract whose DefaultValue is null, together with the data context and true.
        /// </summary>
        protected override void OnWorkflowComplete(WorkflowInstanceDataContract<IDictionary<string, object>> workflowInstanceDataContract, IWorkflowDataContext workflowDataContext)
        {
            RaiseOnRefreshState(workflowDataContext);
            RaiseOnComplete(new CompleteWorkflowEventArgs(new WorkflowRequestDataContract { DefaultValue = null }, workflowDataContext, true));
        }
    }
}
