/*
 * Pairs a workflow with a checkpoint as event data. Both are set in the constructor and cannot be
 * changed by outside code.
 */
using System;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.EventArguments
{
    public class WorkflowCheckpointEventArgs : EventArgs
    {
        public WorkflowCheckpointEventArgs(IWorkflow workflow, Checkpoint checkpoint)
        {
            Workflow = workflow;
            Checkpoint = checkpoint;
        }

        public IWorkflow Workflow { get; private set; }
        public Checkpoint Checkpoint { get; private set; }
    }
}
