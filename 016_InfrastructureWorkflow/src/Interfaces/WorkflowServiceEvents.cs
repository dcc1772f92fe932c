/*
 * Event argument types for workflow service events, each carrying one value, an instance id, or a
 * stash name with an optional value.
 */
using System;

using Infrastructure.DataContract.Workflow;

namespace Infrastructure.Workflow.Interfaces
{
    public class ClosableChangedEventArgs : EventArgs
    {
        public ClosableChangedEventArgs(bool newClosableValue)
        {
            this.NewClosableValue = newClosableValue;
        }

        public bool NewClosableValue { get; private set; }
    }

    public class CanCancelWorkflowEventArgs : EventArgs
    {
        public CanCancelWorkflowEventArgs (bool canCancelWorkflow)
        {
            this.CanCancel = canCancelWorkflow;
        }

        /// <summary>
        /// Publicly settable, so any handler can overwrite the value the raiser passed in.
        /// </summary>
        public bool CanCancel { get; set; }
    }

    public class StashDataEventArgs : EventArgs
    {
        public StashDataEventArgs(string stashName)
        {
            this.StashName = stashName;
        }

        /// <summary>
        /// StashValue stays null when only the name is given and can be set later.
        /// </summary>
        public StashDataEventArgs(string stashName, object stashValue) : this(stashName)
        {
            this.StashValue = stashValue;
        }

        public string StashName { get; private set; }

        public object StashValue { get; set; }
    }

    public class CompleteWorkflowSchedulerEventArgs : EventArgs
    {
        public CompleteWorkflowSchedulerEventArgs(Guid instanceUniqueId)
        {
            this.InstanceUniqueId = instanceUniqueId;
        }
        public Guid InstanceUniqueId { get; private set; }
    }
}
