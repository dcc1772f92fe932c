/*
 * Carries a change notification that applies across all master workflows. It holds the changed
 * object, untyped, and the kind of change. Both are set in the constructor and read-only
 * afterwards.
 */
using System;
using Infrastructure.DataContract.Workflow;

namespace Infrastructure.Workflow.EventArguments
{
    /// <summary>
    /// Event arguments for all Master Workflow changed.
    /// </summary>
    public class AllMasterWorkflowDataContractChangedEventArgs : EventArgs
    {
        public Object ChangedData
        {
            get; private set;
        }

        public MasterWorkflowDataContractChangeType ChangeType
        {
            get; private set;
        }

        public AllMasterWorkflowDataContractChangedEventArgs(Object changedData, MasterWorkflowDataContractChangeType changeType)
        {
            ChangedData = changedData;
            ChangeType = changeType;
        }
    }
}
