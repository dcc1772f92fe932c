using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Properties;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// The workflow notification for the ERar alert messages
    /// </summary>
    [DataContract]
    public class WorkflowERarNotificationDataContract : WorkflowRaiseNotificationDataContractBase
    {

        /// <summary>
        /// Text is created here so that a new instance starts with an empty message dictionary.
        /// PatientUniqueId stays Guid.Empty until it is set.
        /// </summary>
        public WorkflowERarNotificationDataContract()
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
            // Always ERar. The type has no setter and is fixed for this class.
            get { return WorkflowNotificationType.WorkflowERarNotification; }
        }

        /// <summary>
        /// Message to be displayed in the notification box.
        /// </summary>
        [DataMember]
        public SoftwareLanguageDictionary Text { get; set; }

        /// <summary>
        /// The Patient Unique Id
        /// </summary>
        [DataMember]
        public Guid PatientUniqueId { get; set; }
    }
}
