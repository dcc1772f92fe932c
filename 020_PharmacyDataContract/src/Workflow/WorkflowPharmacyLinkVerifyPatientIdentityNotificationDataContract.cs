using System.Runtime.Serialization;
using Infrastructure.DataContract.Workflow.Notification;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.DIS;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// The workflow  notification data contract to fire PharmacyLink verify identity from DIS with Signature
    /// </summary>
    [DataContract]
    public class WorkflowPharmacyLinkVerifyPatientIdentityNotificationDataContract : WorkflowValidationNotificationDataContract
    {
        /// <summary>
        /// Notification type
        /// </summary>
        [DataMember]
        public override WorkflowNotificationType NotificationType
        {
            // This override replaces the notification type inherited from
            // WorkflowValidationNotificationDataContract. It adds no members of its own, so only
            // this type sets it apart from the base.
            get
            {
                // Always PharmacyLinkVerifyPatientIdentity.
                return WorkflowNotificationType.WorkflowPharmacyLinkVerifyPatientIdentityNotification;
            }
        }
    }
}
