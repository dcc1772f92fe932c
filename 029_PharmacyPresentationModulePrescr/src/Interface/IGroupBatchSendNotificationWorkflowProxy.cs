/*
 * Declares a group batch workflow proxy that sends notifications for one group, taking
 * notification parameters and the group's unique id.
 */
using System;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Prescription;
using Pharmacy.DataContract.Group;

namespace Pharmacy.Presentation.Module.Prescription.Interface
{
    public interface IGroupBatchSendNotificationWorkflowProxy : IGroupBatchWorkflowProxyBase, IWorkflowEntityProxyBase
    {
        void ExecuteSendNotification(WorkflowMasterIdentifier workflowMasterIdentifier,
            BatchSendNotificationParamDataContract batchSendNotificationParam, Guid groupUniqueId);
    }
}
