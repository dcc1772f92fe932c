using System.Runtime.Serialization;
using Infrastructure.DataContract.Workflow;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// A workflow item of the list aggregated across all tenants, with the tenant it came from.
    /// </summary>
    [DataContract]
    public class WorkflowItemWithTenant : WorkflowItem
    {
        /// <summary>
        /// Copies the ids, keys and every listed value of the workflow item (the lists are shared,
        /// not copied).
        /// </summary>
        public WorkflowItemWithTenant(int tenantId, WorkflowItem workflowItem)
            : base(workflowItem)
        {
            TenantId = tenantId;
            Type = workflowItem.Type;
            State = workflowItem.State;
            Milestones = workflowItem.Milestones;
            Owner = workflowItem.Owner;
            Tags = workflowItem.Tags;
            Notifications = workflowItem.Notifications;
            Observers = workflowItem.Observers;
            Flag = workflowItem.Flag;
            IsSpyingMode = workflowItem.IsSpyingMode;
            WorkflowServerHost = workflowItem.WorkflowServerHost;
            RequestedActionWorkflowType = workflowItem.RequestedActionWorkflowType;
            IsAutomatic = workflowItem.IsAutomatic;
            CreationDate = workflowItem.CreationDate;
        }

        /// <summary>
        /// The tenant whose list holds the workflow.
        /// </summary>
        [DataMember]
        public int TenantId { get; set; }
    }
}
