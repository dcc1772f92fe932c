/*
 * Starts a TorsaTroCreateElectronicRefillAuthorization workflow from a refill data contract, then
 * relays the workflow's requests and its completion to listeners as events. Create passes the
 * contract as the single parameter "CreateRefillParam". It returns without starting anything when
 * the contract has no health professional prescriptions. InitializeCore registers a printing queue
 * request, a TorsaTro error message and a completed-with-context request, in that order, before
 * the base setup runs. When the workflow finishes, OnWorkflowComplete reads "CreateRefillResponse"
 * from the instance data and hands it on as the DefaultValue of the completion arguments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.Client.Security;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Enum;
using Pharmacy.DataContract.TorsaTro;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Torsatro;
using Pharmacy.DataContract.Workflow;

namespace Pharmacy.Presentation.Module.Prescription.Proxy
{
    /// <summary>
    /// Creates electronic refill authorizations through TorsaTro, handling printing queue
    /// requests and returning the refill response.
    /// </summary>
    public class CreateElectronicRefillAuthorizationWorkflowProxy : WorkflowSlaveEntityProxyBase, ICreateElectronicRefillAuthorizationWorkflowProxy
    {
        public CreateElectronicRefillAuthorizationWorkflowProxy(
            Func<IUserContextManager> userContextManagerFactory,
            Func<IWorkflowClientProxy> clientProxyFactory,
            Func<IWorkflowSlaveEventProvider> workflowSlaveEventProviderFactory,
            Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory) : base(userContextManagerFactory, clientProxyFactory, workflowSlaveEventProviderFactory, workflowDataContextProviderFactory)
        {
        }

        #region Overrides of WorkflowEntityProxyBase

        public override void InitializeCore()
        {
            // Routes the workflow's printing queue request to PrintingQueueRequest, which raises
            // it under the same name.
            this.AddRequest(@"Printing.Printing.PrintingQueueDataContract", this.PrintingQueueRequest);
            this.AddMessageRequest(@"Prescription.WorkflowMessage.TorsaTroERarErrorRequest");
            this.AddCompletedWithContextRequest();
            base.InitializeCore();
        }

        public override void InitializeManageWorkflow(out WorkflowType workflowType, out ViewState viewState)
        {
            // Matches the workflow type that Create passes to CreateWorkflow. The two must stay in
            // step if either changes.
            workflowType = WorkflowType.TorsaTroCreateElectronicRefillAuthorization;
            viewState = ViewState.SlaveManage;
        }

        #endregion

        #region Overrides of WorkflowSlaveEntityProxyBase

        protected override void OnWorkflowComplete(
            WorkflowInstanceDataContract<System.Collections.Generic.IDictionary<string, object>> workflowInstanceDataContract, IWorkflowDataContext workflowDataContext)
        {
            // The refresh is raised before the result is read, so listeners see the refreshed
            // state before the completion event arrives.
            this.RaiseOnRefreshState(workflowDataContext);

            // Stays null when the instance, its data or the key is missing, because TryGetValue
            // sets its out value to null on a miss. Completion still fires in that case, with a
            // null DefaultValue.
            object result = null;

            if (workflowInstanceDataContract != null && workflowInstanceDataContract.Data != null)
            {
                workflowInstanceDataContract.Data.TryGetValue(@"CreateRefillResponse", out result);
            }

            // Completion is raised on every path, carrying either the refill response or null as
            // DefaultValue. The final flag is passed as true regardless of what the data held.
            this.RaiseOnComplete(new CompleteWorkflowEventArgs(new Pharmacy.DataContract.Workflow.WorkflowRequestDataContract { DefaultValue = result }, workflowDataContext, true));
        }

        #endregion

        #region Public methods

        public void Create(WorkflowMasterIdentifier workflowMasterIdentifier, TorsaTroCreateElectronicRefillAuthorizationDataContract torsaTroCreateElectronicRefill)
        {
            // A null contract, a null prescription list or an empty list all return silently. No
            // workflow starts and no event is raised, so the caller gets no signal that nothing
            // happened.
            if (torsaTroCreateElectronicRefill == null
                || torsaTroCreateElectronicRefill.HealthProfessionalsPrescriptions == null
                || !torsaTroCreateElectronicRefill.HealthProfessionalsPrescriptions.Any())
            {
                return;
            }

            this.CreateWorkflow(
                WorkflowType.TorsaTroCreateElectronicRefillAuthorization,
                workflowMasterIdentifier,
                new List<WorkflowParameter> { new WorkflowParameter() { Name = @"CreateRefillParam", Value = torsaTroCreateElectronicRefill } });
        }

        private void PrintingQueueRequest(
            WorkflowRequestDataContract requestDataContract,
            IWorkflowDataContext workflowDataContext)
        {
            // Raises the request under the same name it was registered with, so handlers can tell
            // it apart. A state refresh follows it.
            this.RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs(@"Printing.Printing.PrintingQueueDataContract", requestDataContract, workflowDataContext));
            this.RaiseOnRefreshState(workflowDataContext);
        }

        #endregion
    }
}
