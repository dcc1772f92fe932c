/*
 * Announces that a notification with the given sequence id is available for a master workflow
 * instance.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Infrastructure.DataContract.Workflow
{
    [DataContract]
    public class WorkflowNotificationAvailable
    {
        [DataMember]
        public Guid MasterWorkflowInstanceId { get; set; }
        [DataMember]
        public long NotificationSequenceId { get; set; }
    }
}
