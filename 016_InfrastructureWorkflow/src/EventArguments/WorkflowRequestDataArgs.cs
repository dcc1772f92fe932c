/*
 * Carries a workflow's data request: the workflow plus a RequestDataEventArgs. Callers either pass
 * a ready RequestDataEventArgs or pass its parts (name, default value, validation error), which
 * the third constructor builds into one.
 */
using System;
using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.EventArguments
{
    public class WorkflowRequestDataArgs : EventArgs
    {
        /// <summary>
        /// Sets only Workflow, so a subclass that calls this constructor alone leaves Arguments
        /// null.
        /// </summary>
        protected WorkflowRequestDataArgs(IWorkflow workflow)
        {
            Workflow = workflow;
        }

        public WorkflowRequestDataArgs(IWorkflow workflow, DataContract.Workflow.RequestDataEventArgs requestDataEventArgs)
            : this(workflow)
        {
            Arguments = requestDataEventArgs;
        }

        public WorkflowRequestDataArgs(IWorkflow workflow, string requestName, object requestDefaultValue, DataContract.Error.ValidationJalsavanError error)
            : this(workflow)
        {
            Arguments = new DataContract.Workflow.RequestDataEventArgs(requestName, requestDefaultValue, error);
        }

        public IWorkflow Workflow { get; private set; }
        public DataContract.Workflow.RequestDataEventArgs  Arguments { get; private set; }
    }
}
