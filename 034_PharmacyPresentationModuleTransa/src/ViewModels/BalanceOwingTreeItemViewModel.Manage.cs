using Pharmacy.Presentation.Container.Event.Transaction.Argument;
using static Pharmacy.Presentation.Container.Event.Transaction.BalanceOwingTransactionViewModelEvent;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    public partial class BalanceOwingTreeItemViewModel
    {
        /// <summary>
        /// Asks the balance-owing screen to manage this balance owing.
        /// </summary>
        private void ManageBalanceOwingExecute()
        {
            Raise(new ManageBalanceOwingDetailEvent(this, new ManageBalanceOwingArgument { PatientSummary = _patientSummary, BalanceOwingTransaction = Result }));
        }

        /// <summary>
        /// Asks the balance-owing screen to complete this balance owing at once.
        /// </summary>
        private void AutoCompleteBalanceOwingExecute()
        {
            Raise(new AutoCompleteBalanceOwingDetailEvent(this, new ManageBalanceOwingArgument { PatientSummary = _patientSummary, BalanceOwingTransaction = Result }));
        }
    }
}
