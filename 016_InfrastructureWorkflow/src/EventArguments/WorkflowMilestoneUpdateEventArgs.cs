/*
 * Pairs a workflow with a milestone update as event data. Both are set in the constructor and
 * read-only to other code.
 */
using System;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.EventArguments
{
    public class WorkflowMilestoneUpdateEventArgs : EventArgs
    {
        public WorkflowMilestoneUpdateEventArgs(IWorkflow workflow, MilestoneUpdate milestoneUpdate)
        {
            Workflow = workflow;
            MilestoneUpdate = milestoneUpdate;
        }

        public IWorkflow Workflow { get; private set; }
        public MilestoneUpdate MilestoneUpdate { get; private set; }
    }
}
