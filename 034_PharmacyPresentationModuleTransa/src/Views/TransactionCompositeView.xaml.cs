/*
 * Code-behind for the transaction composite view: after loading its XAML, it sets its data context
 * to a TransactionCompositeViewModel obtained through ViewModelCreator.TryCreate.
 */
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Transaction.CompositeViewModels;
using System.Windows.Controls;


namespace Pharmacy.Presentation.Module.Transaction.Views
{
    /// <summary>
    /// Interaction logic for TransactionCompositeView.xaml
    /// </summary>
    public partial class TransactionCompositeView : UserControl
	{
        
		public TransactionCompositeView()
		{
			this.InitializeComponent();
            this.DataContext = ViewModelCreator.TryCreate<TransactionCompositeViewModel>();
		}
	}
}
