using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Workflow
{
    /// <summary>
    /// A milestone of a workflow instance that changed state, published to the clients.
    /// </summary>
    [DataContract]
    public class MilestoneUpdate
    {
        [DataMember]
        public Guid InstanceId { get; set; }

        [DataMember]
        public Milestone Milestone { get; set; }
    }
}
