using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Workflow.Enums;

namespace Infrastructure.DataContract.Workflow
{
    /// <summary>
    /// One workflow handled by a custom action on a claim group, with the kind of item it is.
    /// </summary>
    [DataContract]
    public class ClaimGroupItem
    {
        [DataMember]
        public Guid WorkflowInstanceId { get; set; }

        [DataMember]
        public ClaimGroupItemType ItemType { get; set; }
    }
}
