/*
 * Carries a change notification for one master workflow: the changed object, the kind of change,
 * and the workflow it concerns. All three are fixed at construction through private setters.
 */
using System;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.EventArguments
{
    /// <summary>
    /// Event arguments for a Master Workflow changed.
    /// </summary>
    public class MasterWorkflowDataContractChangedEventArgs : EventArgs
    {
        public object ChangedData
        {
            get; private set;
        }

        public MasterWorkflowDataContractChangeType ChangeType
        {
            get; private set;
        }

        public IWorkflow Workflow
        {
            get; private set;
        }

        /// <summary>
        /// Use this overload when no workflow is known. It chains to the full constructor and
        /// leaves Workflow null.
        /// </summary>
        public MasterWorkflowDataContractChangedEventArgs(Object changedData, MasterWorkflowDataContractChangeType changeType)
            :this(null, changedData, changeType)
        {
        }

        public MasterWorkflowDataContractChangedEventArgs(IWorkflow workflow, Object changedData, MasterWorkflowDataContractChangeType changeType)
        {
            ChangedData = changedData;
            ChangeType = changeType;
            Workflow = workflow;
        }
    }
}
