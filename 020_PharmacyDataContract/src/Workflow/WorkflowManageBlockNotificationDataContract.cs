/*
 * Carries only the identifier of one notification, serialized as a data contract.
 */
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Workflow
{
    [DataContract]
    public class WorkflowManageBlockNotificationDataContract
    {
        [DataMember]
        public Guid NotificationId { get; set; }
    }
}
