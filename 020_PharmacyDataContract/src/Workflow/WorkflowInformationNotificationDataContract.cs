/*
 * Extends the validation notification with a flag for hiding the accepted button. It overrides
 * NotificationType so that the inherited validation content is tagged as an information
 * notification.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// The validation workflow notification
    /// </summary>
    [DataContract]
    public class WorkflowInformationNotificationDataContract : WorkflowValidationNotificationDataContract
    {

        /// <summary>
        /// Hide accepted button
        /// </summary>
        [DataMember]
        public bool HideAcceptedButton { get; set; }

        /// <summary>
        /// Notification type
        /// </summary>
        [DataMember]
        public override WorkflowNotificationType NotificationType
        {
            get
            {
                // Every instance of this class reports this same constant, whatever
                // HideAcceptedButton or the inherited fields hold.
                return WorkflowNotificationType.WorkflowInformationNotification;
            }
        }
    }
}
