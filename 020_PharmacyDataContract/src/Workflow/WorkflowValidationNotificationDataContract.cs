/*
 * Validation notification raised from a workflow, carrying a language-dictionary message and an
 * error severity and always reporting WorkflowValidationNotification as its type.
 */
using Infrastructure.DataContract.Workflow.Notification;
using Pharmacy.DataContract.Common;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// The validation workflow notification
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class WorkflowValidationNotificationDataContract : WorkflowRaiseNotificationDataContractBase
    {
        public WorkflowValidationNotificationDataContract()
            : base()
        {
            // Starts as a new dictionary for objects built in code; DataContractSerializer skips
            // constructors, so a received object gets Message only from the data.
            this.Message = new SoftwareLanguageDictionary();
        }

        [System.Runtime.Serialization.DataMemberAttribute]
        public SoftwareLanguageDictionary Message { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public ErrorSeverity Severity { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public override WorkflowNotificationType NotificationType
        {
            get
            {
                return WorkflowNotificationType.WorkflowValidationNotification;
            }
        }
    }
}
