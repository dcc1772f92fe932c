using System.Runtime.Serialization;
using Infrastructure.DataContract.Workflow;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// The data contract of the workflowItem with its stash for Slim-Mud.
    /// </summary>
    [DataContract]
    public class WorkflowItemWithStash : WorkflowInstanceDataContract
    {
        /// <summary>
        /// The workflow item
        /// </summary>
        [DataMember]
        public WorkflowItem ItemData { get; set; }

        /// <summary>
        /// The stash
        /// </summary>
        [DataMember]
        public WorkflowDataCollectionDataContract Stash { get; set; }
    }
}
