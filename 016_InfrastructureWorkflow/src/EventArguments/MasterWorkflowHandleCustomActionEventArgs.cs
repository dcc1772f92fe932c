/*
 * Hands an untyped payload, and optionally the workflow it belongs to, to the handler of a master
 * workflow's custom action. Both are fixed at construction.
 */
using System;
using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.EventArguments
{
    /// <summary>
    /// Event arguments for a Master Workflow to perform custom action
    /// </summary>
    public class MasterWorkflowHandleCustomActionEventArgs : EventArgs
    {
        public object Data
        {
            get; private set;
        }

        public IWorkflow Workflow
        {
            get; private set;
        }

        /// <summary>
        /// Chains to the two-argument constructor with a null Workflow.
        /// </summary>
        public MasterWorkflowHandleCustomActionEventArgs(Object data)
            :this(null, data)
        {
        }

        public MasterWorkflowHandleCustomActionEventArgs(IWorkflow workflow, Object data)
        {
            Data = data;
            Workflow = workflow;
        }
    }
}
