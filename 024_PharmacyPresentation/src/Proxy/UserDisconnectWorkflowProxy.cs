/*
 * Runs the user-disconnect workflow, which has no request handlers of its own. InitializeCore
 * registers the completed request, the workflow event handler and the broadcasted event handler.
 * UserDisconnect starts the workflow with one boolean parameter and marks the new context with the
 * Cache status. Each created context is subscribed through ProcessSubscribe with the current
 * security context, and completion raises a refresh and then a complete event before
 * ProcessUnsubscribe releases that context.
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
using Pharmacy.Presentation.Workflow.Event;
using CommonServiceLocator;
using Pharmacy.Presentation.Context;
using Infrastructure.Workflow.Client.Interface.DIS;

namespace Pharmacy.Presentation.Proxy
{
    public class UserDisconnectWorkflowProxy : WorkflowMasterEntityProxyBase, IUserDisconnectWorkflowProxy
    {
        #region Constructors

        public UserDisconnectWorkflowProxy(Func<IUserContextManager> userContextManagerFactory, Func<IWorkflowClientProxy> clientProxyFactory, Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory)
            : base(userContextManagerFactory, clientProxyFactory, workflowDataContextProviderFactory)
        {
            
        }
        #endregion

        #region Inherited methods

        protected override void WorkflowDataContextCreated(IWorkflowDataContext workflowDataContext, IEnumerable<WorkflowParameter> parameters = null, IEnumerable<WorkflowParameter> locals = null)
        {
            // Pairs with the ProcessUnsubscribe in OnWorkflowComplete; a context that never
            // completes stays subscribed.
            ProcessSubscribe(SecurityContext.Current, workflowDataContext);
            base.WorkflowDataContextCreated(workflowDataContext, parameters, locals);
        }

        /// <summary>
        /// Registers the requests and event handlers of the User Disconnect process
        /// </summary>
        public override void InitializeCore()
        {            
            // Only the completed request is registered here, so this workflow exposes no request
            // data to listeners.
            AddCompletedRequest();
            AddWorkflowEventHandler();
            AddBroadcastedEventHandler();
            base.InitializeCore();
        }

        /// <summary>
        /// Initialize Manage Workflow
        /// </summary>
        /// <param name="workflowType">The type of workflow associated with the current proxy.</param>
        /// <param name="viewState">The view state settings for the current proxy.</param>
        public override void InitializeManageWorkflow(out WorkflowType workflowType, out ViewState viewState)
        {
            workflowType = WorkflowType.UserDisconnect;
            viewState = ViewState.Manual;
        }
        #endregion

        #region Public methods

        public void UserDisconnect(bool isClosing)
        {
            List<WorkflowParameter> parameters = new List<WorkflowParameter>()
            {
                new WorkflowParameter()
                {
                    // The isClosing argument is sent under this parameter name exactly as given.
                    Name="IsOpenParam",
                    Value =isClosing
                }                
            };
            // The status is set on the context returned by CreateWorkflow right after creation, in
            // the same statement.
            CreateWorkflow(WorkflowType.UserDisconnect, parameters: parameters).SetContextStatus(WorkflowDataContextStatus.Cache);
        }
        #endregion
        #region Protected methods

        /// <summary>
        /// Called when [workflow complete].
        /// </summary>
        /// <param name="workflowInstanceDataContract">The workflow instance data contract.</param>
        /// <param name="workflowDataContext">The workflow data context.</param>
        protected override void OnWorkflowComplete(WorkflowInstanceDataContract<IDictionary<string, object>> workflowInstanceDataContract, IWorkflowDataContext workflowDataContext)
        {
            RaiseOnRefreshState(workflowDataContext);
            RaiseOnComplete(new CompleteWorkflowEventArgs(new WorkflowRequestDataContract { DefaultValue = null }, workflowDataContext, true));
            // Unsubscribing comes after both events are raised, so listeners handling them still
            // see a subscribed context.
            ProcessUnsubscribe(workflowDataContext);
        }
        #endregion

    }
}
