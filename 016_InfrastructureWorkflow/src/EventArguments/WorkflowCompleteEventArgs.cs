/*
 * Reports a workflow together with its output parameters keyed by name. The setters are protected,
 * so only this class and its subclasses can assign them.
 */
using System;
using System.Collections.Generic;
using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.EventArguments
{
    public class WorkflowCompleteEventArgs : EventArgs
    {
        public WorkflowCompleteEventArgs(IWorkflow workflow, IDictionary<String, Object> outputParameters)
        {
            Workflow = workflow;
            OutputParameters = outputParameters;
        }

        public IWorkflow Workflow { get; protected set; }
        public IDictionary<String, Object> OutputParameters { get; protected set; }
    }
}
