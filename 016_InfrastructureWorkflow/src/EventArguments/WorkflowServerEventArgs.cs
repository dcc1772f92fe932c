/*
 * Holds a workflow event and a broadcast flag. The flag defaults to false, and both values are
 * fixed at construction.
 */
using System;
using Infrastructure.DataContract.Workflow;

namespace Infrastructure.Workflow.EventArguments
{
    public class WorkflowServerEventArgs : EventArgs
    {
        public WorkflowServerEventArgs(WorkflowEvent workflowEvent, bool broadcast = false)
        {
            WorkflowEvent = workflowEvent;
            Broadcast = broadcast;
        }

        public bool Broadcast { get; private set; }
        public WorkflowEvent WorkflowEvent { get; private set; }
    }
}
