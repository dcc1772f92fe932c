/*
 * Runs the user-connect workflow. InitializeCore registers the change-password request name,
 * shared with the change-password proxy, and the completed request. StartWorkflow creates the
 * workflow with no parameters. When its data context is created, ProcessSubscribe is called with
 * the current security context before the base handling. The request handler only raises the
 * initialize-request-data event. With no completion override, completion handling stays with the
 * base class.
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
using Pharmacy.DataContract.Workflow.Definition.DIS;
using Infrastructure.Workflow.Client.Interface.DIS;
using Pharmacy.Presentation.Context;
using CommonServiceLocator;

namespace Pharmacy.Presentation.Proxy
{
    public class UserConnectWorkflowProxy: WorkflowMasterEntityProxyBase, IUserConnectWorkflowProxy
    {
        #region Constructors

        public UserConnectWorkflowProxy(Func<IUserContextManager> userContextManagerFactory, Func<IWorkflowClientProxy> clientProxyFactory, Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory)
            : base(userContextManagerFactory, clientProxyFactory, workflowDataContextProviderFactory)
        {
            
        }
        #endregion

        #region Inherited methods

        /// <summary>
        /// Registers the requests of the User Connect process
        /// </summary>
        public override void InitializeCore()
        {
            // Uses the change-password definition constant, so this workflow's password request is
            // handled under the same name as in the dedicated change-password proxy.
            AddRequest(ChangeUserPasswordWorkflowDefinition.ChangeUserPasswordRequest, RequestChangePasswordDataContract);
            AddCompletedRequest();
            
            base.InitializeCore();
        }

        /// <summary>
        /// Initialize Manage Workflow
        /// </summary>
        /// <param name="workflowType">The type of workflow associated with the current proxy.</param>
        /// <param name="viewState">The view state settings for the current proxy.</param>
        public override void InitializeManageWorkflow(out WorkflowType workflowType, out ViewState viewState)
        {
            workflowType = WorkflowType.UserConnect;
            viewState = ViewState.Manual;
        }
        #endregion

        #region Public methods

        public void StartWorkflow()
        {
            // The returned data context is discarded; progress is seen only through events.
            CreateWorkflow(WorkflowType.UserConnect);
        }
        #endregion
        #region Protected methods

        protected override void WorkflowDataContextCreated(IWorkflowDataContext workflowDataContext, IEnumerable<WorkflowParameter> parameters = null, IEnumerable<WorkflowParameter> locals = null)
        {
            // The subscription for this context is made with the security context current at
            // creation time, before the base class handles the new context.
            ProcessSubscribe(SecurityContext.Current, workflowDataContext);
            base.WorkflowDataContextCreated(workflowDataContext, parameters, locals);
        }

        private void RequestChangePasswordDataContract(WorkflowRequestDataContract requestChangePasswordDataContract, IWorkflowDataContext workflowDataContext)
        {
            // No refresh is raised here, unlike some sibling proxies; listeners get only the
            // request data.
            RaiseOnInitializeRequestData(new Infrastructure.Workflow.Client.InitializeRequestDataEventArgs(ChangeUserPasswordWorkflowDefinition.ChangeUserPasswordRequest, 
                requestChangePasswordDataContract, workflowDataContext));
            
        }
        #endregion

    }
}
