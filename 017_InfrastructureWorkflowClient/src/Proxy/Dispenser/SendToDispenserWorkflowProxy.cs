/*
 * Starts SendToDispenser workflows from a dispenser data contract and reports when they finish.
 * The proxy is set up in two steps: InitializeCore registers the completed request, then runs the
 * base initialization, and InitializeManageWorkflow fixes the workflow type and the Add view
 * state. SendToPackagingDispenser builds the parameter list with SendToDispenserWorkflowDefinition
 * and returns the data context of the new workflow. When that workflow finishes,
 * OnWorkflowComplete refreshes listeners and then raises the completion event.
 */
#region Using directives

using System;
using System.Collections.Generic;
using Infrastructure.Client.Security;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client.Enum;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Dispenser;
using Pharmacy.DataContract.Dispenser;
using Pharmacy.DataContract.Workflow;
using Pharmacy.DataContract.Workflow.Definition.Dispenser;

#endregion

namespace Infrastructure.Workflow.Client.Proxy.Dispenser
{
    /// <summary>
    /// SendToDispenserWorkflowProxy Definition
    /// </summary>
    public class SendToDispenserWorkflowProxy : WorkflowMasterEntityProxyBase, ISendToDispenserWorkflowProxy
    {
        public SendToDispenserWorkflowProxy(Func<IUserContextManager> userContextManagerFactory, Func<IWorkflowClientProxy> clientProxyFactory, Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory)
            : base(userContextManagerFactory, clientProxyFactory, workflowDataContextProviderFactory)
        {
        }

        public override void InitializeCore()
        {
            // The registration comes before base.InitializeCore, which is the order every proxy
            // here keeps.
            AddCompletedRequest();

            base.InitializeCore();
        }

        public override void InitializeManageWorkflow(out WorkflowType workflowType, out ViewState viewState)
        {
            workflowType = WorkflowType.SendToDispenser;
            viewState = ViewState.Add;
        }

        protected override void OnWorkflowComplete(WorkflowInstanceDataContract<IDictionary<string, object>> workflowInstanceDataContract, IWorkflowDataContext workflowDataContext)
        {
            RaiseOnRefreshState(workflowDataContext);
            // Listeners get the state refresh before the completion event. The completion carries
            // a request contract whose DefaultValue is null, plus the true flag.
            RaiseOnComplete(new CompleteWorkflowEventArgs(new WorkflowRequestDataContract { DefaultValue = null }, workflowDataContext, true));
        }

        /// <summary>
        /// Creates send to packaging dispenser workflow
        /// </summary>
        /// <param name="sendToDispenserDataContract"></param>
        /// <returns></returns>
        public IWorkflowDataContext SendToPackagingDispenser(SendToDispenserDataContract sendToDispenserDataContract)
        {
            // The second argument is null and no callback is passed, so the caller only gets the
            // returned data context.
            return CreateWorkflow(WorkflowType.SendToDispenser, null, SendToDispenserWorkflowDefinition.GetParameters(sendToDispenserDataContract));
        }
    }
}
