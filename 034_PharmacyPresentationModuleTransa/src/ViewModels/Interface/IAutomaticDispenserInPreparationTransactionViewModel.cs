/*
 * Extends the shared dispenser transaction view model for transactions in preparation. It adds a
 * command to send a compliance pack and exposes the current master workflow context.
 */
namespace Pharmacy.Presentation.Module.Transaction.ViewModels.Interface
{
	using Infrastructure.WPF.ViewModelService;
	using Infrastructure.Workflow.Client.Interface;
	using Microsoft.Practices.Prism.Commands;

	public interface IAutomaticDispenserInPreparationTransactionViewModel : IAutomaticDispenserTransactionViewModel, IViewModel
	{
		DelegateCommand SendCompliancePackCommand { get; }
		IWorkflowDataContext CurrentMasterWorkflow { get; }
	}
}
