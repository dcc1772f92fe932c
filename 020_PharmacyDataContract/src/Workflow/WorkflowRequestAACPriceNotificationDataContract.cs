using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Pharmacy.DataContract.Prescription;
using Infrastructure.DataContract.CDM;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// The Workflow Notification For the Sale option window.
    /// </summary>
    [DataContract]
    public class WorkflowRequestAACPriceNotificationDataContract : WorkflowRaiseNotificationDataContractBase
    {
        /// <summary>
        /// The Notification type 
        /// </summary>
        [DataMember]
        public override WorkflowNotificationType NotificationType
        {
            // The getter has no setter, so every instance reports RequestAACPrice no matter what
            // RxNumber, ProductPack or IsCompound hold.
            get
            {
                // Constant per class. Receivers branch on this value to choose the price prompt.
                return WorkflowNotificationType.WorkflowRequestAACPriceNotification;
            }
        }

        /// <summary>
        /// RxNumber
        /// </summary>
        [DataMember]
        public RxNumber RxNumber { get; set; }

        /// <summary>
        /// Product Pack
        /// </summary>
        [DataMember]
        public ProductPackDataContract ProductPack { get; set; }

        /// <summary>
        /// Is Compound
        /// </summary>
        [DataMember]
        public bool IsCompound { get; set; }
    }
}
