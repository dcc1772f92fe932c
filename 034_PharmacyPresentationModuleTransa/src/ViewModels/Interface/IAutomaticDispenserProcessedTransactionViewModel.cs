/*
 * Extends the shared dispenser transaction view model for processed transactions with a command to
 * confirm reception.
 */
namespace Pharmacy.Presentation.Module.Transaction.ViewModels.Interface
{
	using Infrastructure.WPF.ViewModelService;
	using Microsoft.Practices.Prism.Commands;

	public interface IAutomaticDispenserProcessedTransactionViewModel : IAutomaticDispenserTransactionViewModel,IViewModel
	{
		DelegateCommand ConfirmReceptionCommand { get; }
	}
}
