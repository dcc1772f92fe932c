/*
 * Extends the completion event data with the master workflow. The slave workflow is stored in the
 * inherited Workflow property, and the output parameters pass to the base unchanged.
 */
using System.Collections.Generic;
using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.EventArguments
{
    public class WorkflowSlaveEventArgs : WorkflowCompleteEventArgs
    {
        public WorkflowSlaveEventArgs(IMasterWorkflow masterWorkflow, ISlaveWorkflow slaveWorkflow, IDictionary<string, object> outputParameters)
            : base(slaveWorkflow, outputParameters)
        {
            MasterWorkflow = masterWorkflow;
        }

        public IMasterWorkflow MasterWorkflow { get; private set; }
    }
}
