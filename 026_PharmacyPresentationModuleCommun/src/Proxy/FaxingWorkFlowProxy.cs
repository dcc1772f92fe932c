/*
 * Runs the faxing workflow on the client through the shared workflow proxy base. InitializeCore
 * registers the "Faxing.RequestMessage" key with its handler, a message request for
 * "Faxing.DisplayError" and a completed request, then calls the base initialization. A caller gets
 * a data context from Create and stores a SendMessageRequest under that same key. When a request
 * arrives under the key, RequestMessage raises an initialize-data event and then a state refresh.
 */
using Infrastructure.Client.Security;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Enum;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Faxing;
using Pharmacy.DataContract.Workflow;
using Infrastructure.DataContract.Messaging;
using System;

namespace Pharmacy.Presentation.Module.Communications.Proxy
{
    public class FaxingWorkFlowProxy : WorkflowMasterEntityProxyBase, IFaxingWorkflowProxy
    {
        #region Constructors

        public FaxingWorkFlowProxy(Func<IUserContextManager> userContextManagerFactory,
            Func<IWorkflowClientProxy> clientProxyFactory,
            Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory)
            : base(userContextManagerFactory, clientProxyFactory, workflowDataContextProviderFactory)
        { }

        #endregion

        #region Base class override functions

        public override void InitializeCore()
        {
            AddRequest("Faxing.RequestMessage", RequestMessage);
            AddMessageRequest("Faxing.DisplayError");
            AddCompletedRequest();

            base.InitializeCore();
        }

        /// <summary>
        /// A managed faxing workflow always starts in the Input view state.
        /// </summary>
        public override void InitializeManageWorkflow(out WorkflowType workflowType, out ViewState viewState)
        {
            workflowType = WorkflowType.Faxing;
            viewState = ViewState.Input;
        }

        #endregion

        #region IFaxingWorkflowProxy implementation
        public IWorkflowDataContext Create()
        {
            // A null second argument is passed, so a new workflow starts from no initial data.
            return CreateWorkflow(WorkflowType.Faxing, null);
        }

        public void Cancel(IWorkflowDataContext workflowDataContext)
        {
            // A refresh with no context is raised only when the context's Cancel returns true. A
            // false result raises nothing.
            if (workflowDataContext.Cancel())
                RaiseOnRefreshState(null);
        }

        public void SendMessageRequest(IWorkflowDataContext workflowDataContext, SendMessageRequest sendMessageRequest)
        {
            // The key string must match the one registered in InitializeCore, so the stored
            // request and the request handler share one slot.
            workflowDataContext.SetData("Faxing.RequestMessage", sendMessageRequest);
            RaiseOnRefreshState(workflowDataContext);
        }
        #endregion

        #region Request functions

        private void RequestMessage(WorkflowRequestDataContract requestMailMessageDataContract, IWorkflowDataContext workflowDataContext)
        {
            // Listeners receive the request data first and the refresh second, so they refresh
            // against data that is already set.
            RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("Faxing.RequestMessage", requestMailMessageDataContract, workflowDataContext));
            RaiseOnRefreshState(workflowDataContext);
        }
        #endregion
    }
}
