/*
 * Contract for a request that builds a claim group item for a notification custom action and
 * reports whether it is included.
 */
using System;
using Infrastructure.DataContract.Workflow.Enums;

namespace Infrastructure.DataContract.Workflow
{
    public interface IWorkflowManageNotificationCustomActionRequest
    {
        /// <summary>
        /// Called with no arguments, it passes no batch id and uses
        /// ClaimGroupItemType.Prescription.
        /// </summary>
        ClaimGroupItem CustomAction(Guid? batchUniqueId = null, ClaimGroupItemType clainGroupItemType = ClaimGroupItemType.Prescription);
        bool IsIncluded { get; }
    }
}
