using System;
using System.Collections.Concurrent;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Workflow.EventArguments;

namespace Infrastructure.Workflow.Interfaces
{
    /// <summary>
    /// Interface defining a master workflow, allowing to manage a collection of slave workflows
    /// </summary>
    public interface IMasterWorkflow : IWorkflow
    {
        #region Propterties

        /// <summary>
        /// Collection of notifications, which informs the UI of events taking place within the workflow (used by master only)
        /// </summary>
        IWorkflowNotificationPool NotificationPool { get; }

        /// <summary>
        /// Event when a notification is added
        /// </summary>
        WorkflowEventHandler<WorkflowNotificationAddedEventArgs> NotificationAddedEvent { get; }

        /// <summary>
        /// Event when a notification is removed
        /// </summary>
        WorkflowEventHandler<WorkflowNotificationRemovedEventArgs> NotificationRemovedEvent { get; }

        /// <summary>
        /// List of slaves, in order of launch, bound to this master
        /// </summary>
        ConcurrentDictionary<Guid, ISlaveWorkflow> Slaves { get; set; }
        #endregion

        #region Events
        /// <summary>
        /// SlaveWorkflowCompletedEvent
        /// </summary>
        WorkflowEventHandler<WorkflowSlaveEventArgs> WorkflowSlaveCompletedEvent { get; }
        #endregion

        #region Methods

        /// <summary>
        /// Add a slave workflow
        /// </summary>
        /// <param name="instanceId"></param>
        /// <param name="instance"></param>
        bool AddSlaveWorkflow(Guid instanceId, ISlaveWorkflow instance);

        /// <summary>
        /// Remove a slave workflow
        /// </summary>
        /// <param name="instanceId"></param>
        /// <param name="instance"></param>
        bool RemoveSlaveWorkflow(Guid instanceId, out ISlaveWorkflow instance);

        /// <summary>
        /// Handle slave workflow complete
        /// </summary>
        /// <param name="workflowSlaveEventArgs"></param>
        void ProcessSlaveWorkflowComplete(WorkflowSlaveEventArgs workflowSlaveEventArgs);

        /// <summary>
        /// Get a copy of the workflow context parameter
        /// </summary>
        /// <param name="workflowType"></param>
        /// <returns></returns>
        IWorkflowContextParameter GetWorkflowContextParameter(WorkflowType workflowType);

        /// <summary>
        /// Handle working data contract changed from slave
        /// </summary>
        /// <param name="changeType"></param>
        /// <param name="changedData"></param>
        void HandleWorkingDataContractChanged(MasterWorkflowDataContractChangeType changeType, object changedData);

        /// <summary>
        /// Handle custom action changed from slave
        /// </summary>
        /// <param name="data"></param>
        void HandleCustomActionChanged(object data);

        #endregion // Methods

    }
}
