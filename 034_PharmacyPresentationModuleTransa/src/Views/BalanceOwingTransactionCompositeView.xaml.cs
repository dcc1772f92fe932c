/*
 * Keeps the in-progress balance-owing list scrolled to the top on load and after each refresh of
 * pending transactions reported by its view model.
 */
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Transaction.CompositeViewModels;
using System.Windows;
using System.Windows.Controls;


namespace Pharmacy.Presentation.Module.Transaction.Views
{
	/// <summary>
	/// Interaction logic for BalanceOwingTransactionCompositeView.xaml
	/// </summary>
	public partial class BalanceOwingTransactionCompositeView
	{
		public BalanceOwingTransactionCompositeView()
		{
			InitializeComponent();

			var viewModel = ViewModelCreator.TryCreate<BalanceOwingTransactionCompositeViewModel>();
			DataContext = viewModel;

			Loaded += (a, b) =>
			{
				OnPendingTransactionsRefreshed();

				// The view model is null when none was created, and the view then scrolls only on
				// load.
				if (viewModel != null)
					viewModel.PendingTransactionsRefreshed += OnPendingTransactionsRefreshed;
			};

			// Pairs with the subscription in Loaded, so reloading the view never stacks handlers.
			Unloaded += (a, b) =>
			{
				if (viewModel != null)
					viewModel.PendingTransactionsRefreshed -= OnPendingTransactionsRefreshed;
			};
		}

		public void OnPendingTransactionsRefreshed()
		{
			ScrollViewerBalanceOwingInProgress.ScrollToTop();
		}
	}
}
