using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client.Interface.Prescription;
using Pharmacy.DataContract.Transaction;
using System;

namespace Infrastructure.Workflow.Client.Interface.Transaction
{
    /// <summary>
    /// Interface for the group batch transaction proxies
    /// </summary>
    public interface IGroupBatchTransactionWorkflowProxy : IGroupBatchWorkflowProxyBase
    {        
       /// <summary>
        /// Create a workflow instance for the group batch transaction workflow.
        /// </summary>
        /// <param name="groupUniqueId">Identifier for the group.</param>
        void ExecuteGroupBatchTransaction(WorkflowMasterIdentifier workflowMasterIdentifier, ScheduledTransactionSearchResultDataContract[] transactionList, Guid groupUniqueId);
    }
}
