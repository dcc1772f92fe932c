using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using System.Runtime.Serialization;
using Pharmacy.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Transaction;

namespace Pharmacy.DataContract.Workflow
{

    /// <summary>
    /// The workflow notification for the missing of validation sign-off.
    /// </summary>
    [DataContract]
    public class WorkflowNotificationRxEntryValidationSignOffMissingDataContract : WorkflowRaiseNotificationDataContractBase
    {
        /// <summary>
        /// Return the Message to show.
        /// </summary>
        [DataMember]
        public SoftwareLanguageDictionary Message { get; set; }

        /// <summary>
        /// Return the l'application du sign off.
        /// </summary>
        [DataMember]
        public StopProcessSpot StopProcessSpot { get; set; }

        /// <summary>
        /// Return the Notification type.
        /// </summary>
        [DataMember]
        public override WorkflowNotificationType NotificationType
        {
            // This class has the same members as the content container sign-off class. Only the
            // notification type returned here separates the two, so the two values must stay
            // distinct.
            get
            {
                // Always RxEntryValidationSignOffMissing.
                return WorkflowNotificationType.WorkflowRxEntryValidationSignOffMissingNotification;
            }
        }
    }
}
