/*
 * Describes one workflow: its name and state, whether it can be closed or made read-only, and an
 * inactivity timer switch with its delay. The workflow instance identifier comes from the base
 * contract.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.Workflow;

namespace Pharmacy.DataContract.Workflow
{
    [DataContract]
    public class WorkflowDataContract : WorkflowDataContractBase
    {
        #region Properties

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public WorkflowState State { get; set; }

        [DataMember]
        public bool IsClosable { get; set; }

        [DataMember]
        public bool CanBeReadOnly { get; set; }

        [DataMember]
        public bool InactivityTimerEnabled { get; set; }

        [DataMember]
        public int InactivityTimerDelay { get; set; }

        #endregion
    }
}
