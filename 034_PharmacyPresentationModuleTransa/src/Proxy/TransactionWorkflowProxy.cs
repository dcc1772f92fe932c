/*
 * Client-side proxy for single transaction workflows, shown in both the Processing and History
 * view states. InitializeCore runs the base setup first and then registers completed-request
 * handling. BuildLocalContext copies the patient identification local into the context's request
 * data. On completion the proxy refreshes the state, then raises a complete event carrying request
 * data with a null default value.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Enum;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Transaction;

using Pharmacy.DataContract.Transaction;
using Pharmacy.DataContract.Workflow;
using Pharmacy.DataContract.Workflow.Definition.DIS;
using Infrastructure.Client.Security;
using Infrastructure.DataContract.Workflow.Notification;

namespace Pharmacy.Presentation.Module.Transaction.Proxy
{
    public class TransactionWorkflowProxy : WorkflowSlaveEntityProxyBase, ITransactionWorkflowProxy
    {
        public TransactionWorkflowProxy(Func<IUserContextManager> userContextManagerFactory, Func<IWorkflowClientProxy> clientProxyFactory, Func<IWorkflowSlaveEventProvider> workflowSlaveEventProviderFactory, Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory) : base(userContextManagerFactory, clientProxyFactory, workflowSlaveEventProviderFactory, workflowDataContextProviderFactory) { }

        public override void InitializeCore()
        {
            base.InitializeCore();
            // Called after the base setup, so the completed-request registration is added once the
            // base registrations are in place.
            AddCompletedRequest();
        }

        public override void InitializeManageWorkflow(out WorkflowType workflowType, out ViewState viewState)
        {
            workflowType = WorkflowType.Transaction;
            // The flags are combined, so this workflow type is managed in both the processing and
            // the history views.
            viewState = ViewState.Processing | ViewState.History;
        }

        /// <summary>
        /// Called when Workflow Complete
        /// </summary>
        /// <param name="workflowInstanceDataContract">The Workflow DataContract</param>
        /// <param name="workflowDataContext">The Workflow Data Context</param>
        protected override void OnWorkflowComplete(WorkflowInstanceDataContract<IDictionary<string, object>> workflowInstanceDataContract, IWorkflowDataContext workflowDataContext)
        {
            // The state is refreshed before the complete event, so handlers of that event see the
            // refreshed context.
            RaiseOnRefreshState(workflowDataContext);
            // The request data passed here has a null DefaultValue.
            RaiseOnComplete(new CompleteWorkflowEventArgs(
                new WorkflowRequestDataContract()
                {
                    DefaultValue = null
                }, workflowDataContext, true));
        }

        /// <summary>
        /// Build the local context of the Workflow
        /// </summary>
        /// <param name="workflowDataContext">The workflow data context</param>
        /// <param name="parameters">The parameters map</param>
        /// <param name="locals">The local parameters</param>
        protected override void BuildLocalContext(IWorkflowDataContext workflowDataContext, List<WorkflowParameter> parameters = null, List<WorkflowParameter> locals = null)
        {
            // Only the locals list is read here; any parameters passed in are ignored.
            if (locals == null) return;
            // SingleOrDefault throws InvalidOperationException if two locals share this name, and
            // returns null if there are none.
            WorkflowParameter patientIdentificationParamter = locals.SingleOrDefault(p => p.Name == TransactionWorkflowDefinition.PatientIdentificationParameter);
            if (patientIdentificationParamter != null)
            {
                // The local's name is used as the request-data key.
                workflowDataContext.TryAddRequestData(patientIdentificationParamter.Name, patientIdentificationParamter.Value);
            }
        }
    }
}
