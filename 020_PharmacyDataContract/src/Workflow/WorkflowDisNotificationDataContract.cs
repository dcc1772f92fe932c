/*
 * Dis notification raised from a workflow. It carries the DisResponse and one public boolean field
 * for each action the receiver may offer: OK, queue, cancel, modify, retry, manage issues,
 * continue or link license. NotificationType is fixed to WorkflowDisNotification.
 */
using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.Workflow.Notification;
using Pharmacy.DataContract.Prescription;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Workflow
{
    [DataContract]
    public class WorkflowDisNotificationDataContract : WorkflowRaiseNotificationDataContractBase
    {
        /// <summary>
        /// These are public fields, not properties; DataMember serializes them the same way.
        /// </summary>
        [DataMember]
        public DisResponse Response;

        [DataMember]
        public bool CanOk;

        [DataMember]
        public bool CanQueueAction;

        [DataMember]
        public bool CanCancelAction;

        [DataMember]
        public bool CanModifyRecord;

        [DataMember]
        public bool CanRetryAction;

        [DataMember]
        public bool CanManageIssues;

        [DataMember]
        public bool CanContinueAction;

        [DataMember]
        public bool CanLinkLicenseAction;

        [DataMember]
        public override WorkflowNotificationType NotificationType
        {
            get
            {
                return WorkflowNotificationType.WorkflowDisNotification;
            }
        }
    }
}
