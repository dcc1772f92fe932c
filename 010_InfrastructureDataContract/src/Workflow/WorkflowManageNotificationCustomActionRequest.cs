using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Workflow.Enums;
using Infrastructure.DataContract.Workflow.Notification;

namespace Infrastructure.DataContract.Workflow
{
    /// <summary>
    /// The answer to a billing notification; when it sends the accumulated claims, the workflow
    /// controller adds its workflow to the claim group.
    /// </summary>
    [DataContract]
    public class WorkflowManageNotificationCustomActionRequest : WorkflowManageNotificationRequest, IWorkflowManageNotificationCustomActionRequest
    {
        /// <summary>
        /// Included when the answer sends or resends the accumulated claims.
        /// </summary>
        public bool IsIncluded
        {
            get
            {
                var response = DataContract as WorkflowNotificationResponse;
                return response != null
                    && (response.Action == WorkflowNotificationAction.BillingNotificationSendAccumulatedClaims
                        || response.Action == WorkflowNotificationAction.ResendAccumulatedTransactions);
            }
        }

        /// <summary>
        /// The claim group item of this request's workflow.
        /// </summary>
        public ClaimGroupItem CustomAction(Guid? batchUniqueId = null, ClaimGroupItemType clainGroupItemType = ClaimGroupItemType.Prescription)
        {
            return new ClaimGroupItem
            {
                WorkflowInstanceId = WorkflowInstanceId,
                ItemType = clainGroupItemType
            };
        }
    }
}
