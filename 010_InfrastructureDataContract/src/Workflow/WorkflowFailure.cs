/*
 * Reports that one workflow instance failed and carries the notification that describes the
 * failure.
 */
using Infrastructure.DataContract.Workflow.Notification;
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Infrastructure.DataContract.Workflow
{
    [DataContract]
    public class WorkflowFailure
    {
        [DataMember]
        public Guid WorkflowInstanceId { get; set; }

        [DataMember]
        public WorkflowNotification FailureNotification { get; set; }
    }
}
