using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Workflow
{
    /// <summary>
    /// Identifies the master workflow that a workflow runs under.
    /// </summary>
    [DataContract]
    public class WorkflowMasterIdentifier : ICloneable
    {
        public WorkflowMasterIdentifier()
        {
        }

        /// <summary>
        /// Copies the master instance id; a null source leaves it empty.
        /// </summary>
        public WorkflowMasterIdentifier(WorkflowMasterIdentifier workflowMasterIdentifier)
        {
            if (workflowMasterIdentifier != null)
            {
                MasterInstanceId = workflowMasterIdentifier.MasterInstanceId;
            }
        }

        [DataMember]
        public Guid MasterInstanceId { get; set; }

        /// <summary>
        /// A copy with the same master instance id.
        /// </summary>
        public object Clone()
        {
            return new WorkflowMasterIdentifier(this);
        }

        /// <summary>
        /// Takes the master instance id of the given identifier; null gives Guid.Empty.
        /// </summary>
        public void SetMasterInstanceIdentifier(WorkflowMasterIdentifier workflowMasterIdentifier)
        {
            MasterInstanceId = workflowMasterIdentifier != null ? workflowMasterIdentifier.MasterInstanceId : Guid.Empty;
        }
    }
}
