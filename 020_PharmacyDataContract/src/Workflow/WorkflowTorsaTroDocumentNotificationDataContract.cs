using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.TorsaTro;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// The workflow notification to alert the reception of a new TorsaTro document
    /// </summary>
    [DataContract]
    public class WorkflowTorsaTroDocumentNotificationDataContract : WorkflowRaiseNotificationDataContractBase
    {

        /// <summary>
        /// Text is created here so that a new instance never starts with a null message dictionary.
        /// </summary>
        public WorkflowTorsaTroDocumentNotificationDataContract()
        {
            // A caller can still set Text to null afterward, because the property has a public
            // setter.
            Text = new SoftwareLanguageDictionary();
        }
        /// <summary>
        /// The notification type.
        /// </summary>
        [DataMember]
        public override WorkflowNotificationType NotificationType
        {
            // Always TorsaTroDocument, whichever document or patient the notification carries.
            get { return WorkflowNotificationType.WorkflowTorsaTroDocumentNotification; }
        }

        /// <summary>
        /// Message to be displayed in the notification box.
        /// </summary>
        [DataMember]
        public SoftwareLanguageDictionary Text { get; set; }

        /// <summary>
        /// The Patient linked to the document
        /// </summary>
        [DataMember]
        public Guid PatientUniqueId { get; set; }

        /// <summary>
        /// The document
        /// </summary>
        [DataMember]
        public TorsaTroDocumentDataContract Document { get; set; }
    }
}
