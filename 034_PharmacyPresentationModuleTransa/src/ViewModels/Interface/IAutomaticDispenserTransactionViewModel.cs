/*
 * Base contract for dispenser transaction lists. It offers a string count with a change event, an
 * active flag, and deletion split into a can-execute check and an execute step.
 */
using System;
using Pharmacy.Presentation.Container.Interface;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels.Interface
{
	using Infrastructure.WPF.ViewModelService;

	public interface IAutomaticDispenserTransactionViewModel : IContainerViewModel
	{
		string TransactionsCount { get; }
		event EventHandler TransactionsCountChanged;
		bool IsActive { get; }
		bool DeleteCommandCanExecute();
		void DeleteCommandExecute();
	}
}
