/*
 * Creates slave workflows under a master workflow and checks whether a matching workflow already
 * exists, handing both tasks to WorkflowServer. Each slave gets a new instance id and is linked to
 * the master's id, and an owner is taken from the user context only when asked for.
 */
using System;
using System.Collections.Generic;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Enums;
using Infrastructure.Workflow.Interfaces;
using Infrastructure.Workflow.Interfaces.Workflow;

namespace Infrastructure.Workflow
{
    public class WorkflowFactory : IWorkflowFactory
    {
        #region IWorkflowFactory Members

        public IWorkflow CreateSlaveWorkflowFromMasterWorkflow(WorkflowType workflowType, Guid masterWorkflowInstanceId, IEnumerable<WorkflowParameter> parameters, IUserContext userContext, bool skipPublishSlaveCreatedComplete = false, bool startWorkingWorkflow = true, bool keepOwnershipForPreviouslyOwnedWorkflows = false, bool setOwnership = true)
        {
            // Passing skipPublishSlaveCreatedComplete as true sets
            // IgnorePublishSlaveCreatedForMaster; otherwise the options are None.
            var contract = new CreateWorkflowDataContract
            {
                Type = workflowType,
                InstanceId = Guid.NewGuid(),
                MasterUniqueId = masterWorkflowInstanceId,
                Parameters = parameters,
                CreationOptions = skipPublishSlaveCreatedComplete ? CreationOptions.IgnorePublishSlaveCreatedForMaster : CreationOptions.None
            };

            // When setOwnership is false, a null owner reaches CreateWorkflow and
            // keepOwnershipForPreviouslyOwnedWorkflows has no effect.
            WorkflowOwner owner = null;
            if (setOwnership)
            {
                owner = OwnerHelper.GetOwner(userContext);
                owner.KeepOwnership = keepOwnershipForPreviouslyOwnedWorkflows;
            }

            var slaveWorkflow = WorkflowServer.CreateWorkflow(userContext, contract, owner, startWorkingWorkflow);

            return slaveWorkflow;
        }

        public bool IsWorkflowAlreadyRunning(
          WorkflowType workflowType,
          KeyIdentifier targetWorkflowKey,
          Guid masterWorkflowInstanceId,
          IUserContext userContext)
        {
            // Any non-null result for this type, key and master id counts as already running.
            return (WorkflowServer.GetExistingWorkflow(workflowType, targetWorkflowKey,
                    masterWorkflowInstanceId, userContext) != null);
        }
        #endregion
    }
}
