/*
 * Workflow notification carrying a localized error message, an error severity and a localized
 * identifier. It always reports the workflow error notification type. The constructor creates an
 * empty Message but leaves Identifier null, and deserialized instances get both only from the
 * payload.
 */
using System.Runtime.Serialization;
using Pharmacy.DataContract.Common;
using Infrastructure.DataContract.Workflow.Notification;

namespace Pharmacy.DataContract.Workflow
{
    [DataContract]
    public class WorkflowErrorNotificationDataContract : WorkflowRaiseNotificationDataContractBase
    {
        [DataMember]
        public SoftwareLanguageDictionary Message { get; set; }

        [DataMember]
        public ErrorSeverity Severity { get; set; }

        [DataMember]
        public override WorkflowNotificationType NotificationType
        {
            get
            {
                return WorkflowNotificationType.WorkflowErrorNotification;
            }
        }

        [DataMember]
        public SoftwareLanguageDictionary Identifier { get; set; }

        public WorkflowErrorNotificationDataContract() : base() { this.Message = new SoftwareLanguageDictionary(); }
    }
}
