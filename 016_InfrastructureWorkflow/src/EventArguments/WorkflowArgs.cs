/*
 * Wraps a single workflow reference as event data, set once in the constructor.
 */
using System;
using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.EventArguments
{
    public class WorkflowArgs : EventArgs
    {
        public WorkflowArgs(IWorkflow workflow)
        {
            Workflow = workflow;
        }

        public IWorkflow Workflow { get; private set; }
    }
}
