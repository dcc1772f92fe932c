/*
 * Workflow notification carrying an alert for an optional prescription service. It holds a
 * localized alert text, a blocking severity, the point where processing stops, the detailed DUR
 * results, and communication error details with a retry flag. The constructor gives new instances
 * an empty Alert dictionary. The data contract serializer does not run constructors, so a
 * deserialized instance gets Alert only from the payload.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// Describes the DURVigilanceAlert message sent by the DIS
    /// The message is sent as a response to a DUR, Vigilance Alerts or HighDollar service result request
    /// </summary>
    [DataContract]
    public class WorkflowDURVigilanceAlertDataContract : WorkflowRaiseNotificationDataContractBase
    {
        /// <summary>
        /// Nullable, so an alert need not be tied to a prescription service.
        /// </summary>
        [DataMember]
        public Guid? PrescriptionServiceUniqueId { get; set; }

        [DataMember]
        public SoftwareLanguageDictionary Alert { get; set; }

        [DataMember]
        public VigilanceBlockingAlertLevel Severity { get; set; }

        [DataMember]
        public StopProcessSpot StopProcessSpot { get; set; }

        [DataMember]
        public List<PrescriptionServiceDurResultDataContract> DurResults { get; set; }

        [DataMember]
        public bool HasCommunicationError { get; set; }

        [DataMember]
        public bool CanRetry { get; set; }

        [DataMember]
        public Infrastructure.DataContract.Common.StringDataContract CommunicationErrorMessage { get; set; }

        public WorkflowDURVigilanceAlertDataContract()
            : base()
        {
            this.Alert = new SoftwareLanguageDictionary();
        }

        [DataMember]
        public override Infrastructure.DataContract.Workflow.Notification.WorkflowNotificationType NotificationType
        {
            get
            {
                // The type is recomputed on every read. With MustManageNotification true it
                // reports ValidationRaiseAlert, and with false it reports
                // WorkflowDURVigilanceAlert, so changing the flag later changes the reported type.
                if (this.MustManageNotification)
                    return Infrastructure.DataContract.Workflow.Notification.WorkflowNotificationType.ValidationRaiseAlert;
                else
                    return Infrastructure.DataContract.Workflow.Notification.WorkflowNotificationType.WorkflowDURVigilanceAlert;
            }
        }
    }
}
