using System;
using System.Transactions;
using Infrastructure.Server.Enums;

namespace Infrastructure.Server.Common
{
    /// <summary>
    /// Opens the transaction scopes of the facade calls: Require joins the ambient transaction,
    /// RequireNew starts a new one and None suppresses it; all read committed data.
    /// </summary>
    public class TransactionRules : ITransactionHandler
    {
        public ITransaction GetTransactionScope(FacadeTransactionType transactionType)
        {
            switch (transactionType)
            {
                case FacadeTransactionType.Require:
                    return new ScopeTransaction(TransactionScopeOption.Required);
                case FacadeTransactionType.RequireNew:
                    return new ScopeTransaction(TransactionScopeOption.RequiresNew);
                default:
                    return new ScopeTransaction(TransactionScopeOption.Suppress);
            }
        }

        /// <summary>
        /// A scope inside the current facade call: it joins the ambient transaction when there is one.
        /// </summary>
        public ITransaction GetInnerTransactionScope()
        {
            return new ScopeTransaction(TransactionScopeOption.Required);
        }

        public void Complete(ITransaction transaction)
        {
            if (transaction != null)
            {
                transaction.Complete();
            }
        }

        /// <summary>
        /// A transaction scope seen as an ITransaction.
        /// </summary>
        private sealed class ScopeTransaction : ITransaction
        {
            private readonly TransactionScope _scope;

            public ScopeTransaction(TransactionScopeOption option)
            {
                var options = new TransactionOptions
                {
                    IsolationLevel = IsolationLevel.ReadCommitted,
                    Timeout = TransactionManager.DefaultTimeout
                };
                _scope = new TransactionScope(option, options);
            }

            public void Complete()
            {
                _scope.Complete();
            }

            public void Dispose()
            {
                _scope.Dispose();
            }
        }
    }
}
