using System;
using Pharmacy.DataContract.Transaction;
using Pharmacy.DataContract.Transaction.Enum;
using Infrastructure.DataContract.Workflow;

namespace Infrastructure.Workflow.Client.Interface.Group
{
    /// <summary>    
    /// IConsultTransactionGroupWorkflowProxy
    /// </summary>
    public interface IConsultTransactionGroupWorkflowProxy : IWorkflowEntityProxyBase
    {
        /// <summary>
        /// Consults the transaction group.
        /// </summary>
        /// <param name="groupUniqueId">The group UniqueId.</param>
        /// <param name="transactionList">The Transactions who form the Group.</param>
        /// <param name="subWorkflowType">Type of the sub workflow.</param>
        /// <param name="transactionCategory">Category of the transaction.</param>
        /// <param name="isPrintByGroup">true to print by group.</param>
        void ConsultTransactionGroup(Guid groupUniqueId, ScheduledTransactionSearchResultDataContract[] transactionList,WorkflowType subWorkflowType,TransactionCategory transactionCategory,bool isPrintByGroup);
   }
}
