/*
 * Drives a group-batch workflow as a slave entity proxy, with an extra slave-event provider
 * factory forwarded to its base. It does not create workflows itself. InitializeCore registers the
 * patients/Rxs selection request, the completed request and the workflow event handler before base
 * initialization. The request handler raises initialize-request-data and then a refresh.
 * CancelGroupBatchWorkflow raises a refresh only after a successful cancel, and completion raises
 * a refresh and then a successful complete event.
 */
using System;
using System.Collections.Generic;
using Infrastructure.Client.Security;
using Infrastructure.Common;
using Infrastructure.Common.Context;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Command;
using Infrastructure.Workflow.Client.Enum;
using Infrastructure.Workflow.Client.Interface;
using Pharmacy.DataContract.Workflow;
using Infrastructure.Workflow.Client.Interface.Prescription;
using Pharmacy.Presentation.Workflow.Event;

namespace Pharmacy.Presentation.Proxy
{
    public class GroupBatchWorkflowProxyBase : WorkflowSlaveEntityProxyBase, IGroupBatchWorkflowProxyBase
    {

        #region Constructors

        /// <summary>
        /// The slave event provider factory is only forwarded to the base constructor alongside the
        /// other three factories.
        /// </summary>
        public GroupBatchWorkflowProxyBase(Func<IUserContextManager> userContextManagerFactory, Func<IWorkflowClientProxy> clientProxyFactory, Func<IWorkflowSlaveEventProvider> workflowSlaveEventProviderFactory,
            Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory) 
            : base(userContextManagerFactory, clientProxyFactory, workflowSlaveEventProviderFactory, workflowDataContextProviderFactory)
        {
            
        }
        #endregion

        #region Inherited methods

        public override void InitializeCore()
        {
            // The same literal is reused in the handler's event, so registration and notification
            // share one request name.
            AddRequest("Group.PatientsRxsSelectionDataContractRequest", RequestPatientsRxsSelectionDataContract);
            AddCompletedRequest();

            // The workflow event handler is added after the requests and before base
            // initialization.
            AddWorkflowEventHandler();
            base.InitializeCore();
        } 
        #endregion

        #region private methods

        /// <summary>
        /// Requests the patients rxs selection data contract.
        /// </summary>
        /// <param name="requestPatientsRxsSelectionDataContract">The request patients RXS selection data contract.</param>
        /// <param name="workflowDataContext">The workflow data context.</param>
        private void RequestPatientsRxsSelectionDataContract(WorkflowRequestDataContract requestPatientsRxsSelectionDataContract, IWorkflowDataContext workflowDataContext)
        {           
            RaiseOnInitializeRequestData(new Infrastructure.Workflow.Client.InitializeRequestDataEventArgs("Group.PatientsRxsSelectionDataContractRequest", requestPatientsRxsSelectionDataContract, workflowDataContext));
            RaiseOnRefreshState(workflowDataContext);
        } 
        #endregion

        #region public methods

        public void CancelGroupBatchWorkflow(IWorkflowDataContext workflowDataContext)
        {
            // When Cancel returns false, nothing is raised and listeners keep their current state.
            if (workflowDataContext.Cancel())
            {
                // The refresh is raised with a null context, not the cancelled one.
                RaiseOnRefreshState(null);                
            }
        }
        #endregion

        #region protected methods

        /// <summary>
        /// Called when [workflow complete].
        /// </summary>
        /// <param name="workflowInstanceDataContract">The workflow instance data contract.</param>
        /// <param name="workflowDataContext">The workflow data context.</param>
        protected override void OnWorkflowComplete(WorkflowInstanceDataContract<IDictionary<string, object>> workflowInstanceDataContract, IWorkflowDataContext workflowDataContext)
        {           
            // Refresh state (default proceed)
            RaiseOnRefreshState(workflowDataContext);
            // The complete arguments carry a contract whose DefaultValue is null, with the flag
            // set to true.
            RaiseOnComplete(new CompleteWorkflowEventArgs(new WorkflowRequestDataContract { DefaultValue = null }, workflowDataContext, true));
        }
        #endregion
    }
}
