using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Pharmacy.DataContract.Claim;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    ///Workflow notification for Billing.
    /// </summary>
    public class WorkflowBillingNotificationDataContract : WorkflowRaiseNotificationDataContractBase
    {
        /// <summary>
        /// Allows to block modification of the Rx.
        /// </summary>
        [DataMember]
        public bool DisableModifyRx
        {
            // When true, the billing notification blocks modification of the Rx. The default is
            // false.
            get;
            set;
        }

        /// <summary>
        /// Unique ids of the payment card.
        /// </summary>
        [DataMember]
        public Guid[] CardUniqueIds
        {
            // Null by default. Readers must treat null the same as no cards.
            get;
            set;
        }
        /// <summary>
        /// Notification type
        /// </summary>
        [DataMember]
        public override WorkflowNotificationType NotificationType
        {
            // The type is fixed to Billing and has no setter, so DisableModifyRx and CardUniqueIds
            // do not change the reported type.
            get
            {
                // Always Billing.
                return WorkflowNotificationType.WorkflowBillingNotification;
            }
        }
    }
}
