namespace Infrastructure.Workflow.Interfaces
{
    using System;
    using System.Collections.Generic;

    using Infrastructure.DataContract;
    using Infrastructure.DataContract.Workflow;

    /// <summary>
    /// Workflow Factory
    /// </summary>
    public interface IWorkflowFactory
    {
        /// <summary>
        /// Creates a slave workflow from a master workflow.
        /// </summary>
        /// <param name="workflowType">The workflow type id to instantiate.</param>
        /// <param name="masterWorkflowInstanceId">The master workflow instance id</param>
        /// <param name="parameters">The workflow parameters.</param>
        /// <param name="userContext">The user context to use.</param>
        /// <param name="skipPublishSlaveCreatedComplete">Is signal to publish completed slavCreated has to be skipped</param>
        /// <param name="startWorkingWorkflow">Do we start workflow</param>
        /// <param name="keepOwnershipForPreviouslyOwnedWorkflows">To not release workflow previously owned</param>
        /// <param name="setOwnership">To set ownership to this workflow</param>
        /// <returns>Instance of the workflow containing workflowInstanceId</returns>
        IWorkflow CreateSlaveWorkflowFromMasterWorkflow(
            WorkflowType workflowType,
            Guid masterWorkflowInstanceId,
            IEnumerable<WorkflowParameter> parameters,
            IUserContext userContext,
            bool skipPublishSlaveCreatedComplete = false,
            bool startWorkingWorkflow = true,
            bool keepOwnershipForPreviouslyOwnedWorkflows = false,
            bool setOwnership = true);

        /// <summary>
        /// IsWorkflowAlreadyRunning
        /// </summary>
        /// <param name="workflowType">workflow type id</param>
        /// <param name="targetWorkflowKey">target Workflow Key</param>
        /// <param name="masterWorkflowInstanceId">master workflow instance id</param>
        /// <param name="userContext">user context</param>
        /// <returns>is Workflow Already Running</returns>
        bool IsWorkflowAlreadyRunning(WorkflowType workflowType, KeyIdentifier targetWorkflowKey, Guid masterWorkflowInstanceId, IUserContext userContext);
    }
}
