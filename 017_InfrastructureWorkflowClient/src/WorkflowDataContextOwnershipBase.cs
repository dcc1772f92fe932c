/*
 * Adds ownership queries to the workflow data context, reading the owner from the base class's
 * WorkflowItem. Each member checks for a missing item or owner, so a context without one reports
 * no owner instead of throwing.
 */
using System;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client.Interface;

namespace Infrastructure.Workflow.Client
{
    public abstract class WorkflowDataContextOwnershipBase : WorkflowDataContextBase
    {

        #region Constructor(s)

        protected WorkflowDataContextOwnershipBase(IWorkflowProxyBase workflowDataContextFactory, WorkflowItem workflowItem) :
            base(workflowDataContextFactory, workflowItem)
        { }

        protected WorkflowDataContextOwnershipBase(IWorkflowProxyBase workflowDataContextFactory, WorkflowType workflowType, WorkflowInstanceDataContract workflowInstance) :
            base(workflowDataContextFactory, workflowType, workflowInstance)
        { }

        #endregion

        #region Properties

        public WorkflowOwner Owner
        {
            // Null here means either no item or an item without an owner.
            get { return WorkflowItem != null ? WorkflowItem.Owner : null; }
        }

        #endregion

        public bool HasOwner()
        {
            return (WorkflowItem != null && WorkflowItem.Owner != null);
        }

        public bool IsOwner(Guid userId)
        {
            // Without an item or owner this is false for any userId; otherwise the owner's
            // UniqueId must equal userId.
            return (WorkflowItem != null && WorkflowItem.Owner != null ?
                WorkflowItem.Owner.UniqueId.Equals(userId) : false);
        }

    }
}
