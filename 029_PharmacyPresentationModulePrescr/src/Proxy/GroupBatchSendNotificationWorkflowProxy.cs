/*
 * Starts batch send-notification workflows for a group on top of the shared group-batch workflow
 * base. The base receives factories for the user context manager, workflow client proxy, slave
 * event provider and data context provider. InitializeManageWorkflow fixes the workflow type and
 * view state through out parameters. ExecuteSendNotification creates a workflow instance, passing
 * the notification parameters and the group's unique id as named workflow parameters.
 */
using System;
using System.Collections.Generic;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Proxy;
using Pharmacy.Presentation.Module.Prescription.Interface;
using Pharmacy.Presentation.Proxy;
using Infrastructure.Client.Security;
using Infrastructure.Workflow.Client.Event;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Proxy;
using Infrastructure.Workflow.Client.Enum;
using Pharmacy.DataContract.Group;

namespace Pharmacy.Presentation.Module.Prescription.Proxy
{
    public class GroupBatchSendNotificationWorkflowProxy : GroupBatchWorkflowProxyBase, IGroupBatchSendNotificationWorkflowProxy
    {
        #region Contructors
        public GroupBatchSendNotificationWorkflowProxy(Func<IUserContextManager> userContextManagerFactory, Func<IWorkflowClientProxy> clientProxyFactory, Func<IWorkflowSlaveEventProvider> workflowSlaveEventProviderFactory, Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory) : base(userContextManagerFactory, clientProxyFactory, workflowSlaveEventProviderFactory, workflowDataContextProviderFactory)
        {
        } 
        #endregion

        #region Overridden Methods

        /// <summary>
        /// Both out values are constants, so every managed workflow from this proxy is a
        /// BatchSendNotification opened in the Add view state.
        /// </summary>
        public override void InitializeManageWorkflow(out WorkflowType workflowType, out ViewState viewState)
        {
            workflowType = WorkflowType.BatchSendNotification;
            viewState = ViewState.Add;
        }

        #endregion

        #region Public Methods

        public void ExecuteSendNotification(WorkflowMasterIdentifier workflowMasterIdentifier, BatchSendNotificationParamDataContract batchSendNotificationParam, Guid groupUniqueId)
        {
            // The workflow type matches the one set in InitializeManageWorkflow. The two values
            // travel in a list whose entries are told apart only by their names,
            // BatchSendNotificationParamParameter and GroupUniqueIdParam.
            CreateWorkflow(WorkflowType.BatchSendNotification, workflowMasterIdentifier, new List<WorkflowParameter>() { new WorkflowParameter { Name = WorkflowParameterName.BatchSendNotificationParamParameter, Value = batchSendNotificationParam }, new WorkflowParameter { Name = WorkflowParameterName.GroupUniqueIdParam, Value = groupUniqueId } });
        }

        #endregion
    }
}
