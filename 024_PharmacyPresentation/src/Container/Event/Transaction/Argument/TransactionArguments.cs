/*
 * Plain argument holders for transaction events: a patient summary paired with a balance owing
 * transaction, options for managing the transaction list, and counts reported when transactions
 * load. None of them validates input. The ints start at 0 and the references at null until
 * assigned.
 */
using System.Collections.Generic;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Transaction;
using Pharmacy.Presentation.PrismEvent;

namespace Pharmacy.Presentation.Container.Event.Transaction.Argument
{
    public class ManageBalanceOwingArgument
    {
        public PatientSummaryDataContract PatientSummary { get; set; }

        public BalanceOwingTransactionDataContract BalanceOwingTransaction { get; set; }
    }

    public class ManageTransactionArgument
    {
        public bool IsOpen { get; set; }

        public bool RefreshList { get; set; }

        public List<ScheduledTransactionSearchResultDataContract> TransactionSearchResults { get; set; }
    }

    public class TransactionLoadedArgument
    {
        public int PendingWaitingActionCount { get; set; }

        public int PendingCount { get; set; }

        public bool InError { get; set; }

        public TransactionSection Section { get; set; }
    }
}
