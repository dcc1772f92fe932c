using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Workflow
{
    /// <summary>
    /// Identifies one workflow instance: its instance id, its master and the keys it locks.
    /// </summary>
    [DataContract]
    public class WorkflowIdentifier : WorkflowMasterIdentifier
    {
        public WorkflowIdentifier()
        {
        }

        public WorkflowIdentifier(WorkflowMasterIdentifier workflowMasterIdentifier)
            : base(workflowMasterIdentifier)
        {
        }

        /// <summary>
        /// Copies the ids and the keys (the key list is shared, not copied); a null source leaves
        /// them empty.
        /// </summary>
        public WorkflowIdentifier(WorkflowIdentifier workflowIdentifier)
            : base(workflowIdentifier)
        {
            if (workflowIdentifier != null)
            {
                InstanceId = workflowIdentifier.InstanceId;
                Key = workflowIdentifier.Key;
                AdditionnalKeys = workflowIdentifier.AdditionnalKeys;
            }
        }

        [DataMember]
        public Guid InstanceId { get; set; }

        [DataMember]
        public KeyIdentifier Key { get; set; }

        [DataMember]
        public List<AdditionnalKeyIdentifier> AdditionnalKeys { get; set; }

        /// <summary>
        /// Takes the instance id of the given identifier; null gives Guid.Empty.
        /// </summary>
        public void SetInstanceIdentifier(WorkflowIdentifier workflowIdentifier)
        {
            InstanceId = workflowIdentifier != null ? workflowIdentifier.InstanceId : Guid.Empty;
        }
    }
}
