using System.Runtime.Serialization;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Transaction;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// The workflow notification for the pharmacy link document alert messages
    /// </summary>
    [DataContract]
    public class WorkflowPharmacyLinkDocumentNotificationDataContract : WorkflowRaiseNotificationDataContractBase
    {

        /// <summary>
        /// Text is created here so that a new instance starts with an empty message dictionary
        /// rather than null.
        /// </summary>
        public WorkflowPharmacyLinkDocumentNotificationDataContract()
        {
            // The public setter still allows Text to be replaced or set to null later.
            this.Text = new SoftwareLanguageDictionary();
        }

        /// <summary>
        /// The notification type.
        /// </summary>
        [DataMember]
        public override WorkflowNotificationType NotificationType
        {
            // Always PharmacyLinkDocument.
            get { return WorkflowNotificationType.WorkflowPharmacyLinkDocumentNotification; }
        }

        /// <summary>
        /// Message to be displayed in the notification box.
        /// </summary>
        [DataMember]
        public SoftwareLanguageDictionary Text { get; set; }

        /// <summary>
        /// The Rx entry dashboard tile
        /// </summary>
        [DataMember]
        public RxDataEntryDashboardTileDataContract RxDataEntryDashboardTile { get; set; }
    }
}
