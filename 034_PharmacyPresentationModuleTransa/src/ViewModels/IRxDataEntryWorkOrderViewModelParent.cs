/*
 * Lets a parent be told, without arguments, that the work order selection changed.
 */
using Pharmacy.DataContract.Transaction;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
	public interface IRxDataEntryWorkOrderViewModelParent
	{
		void WorkOrderSelectionChanged();
	}
}
