/*
 * User control that loads its markup, then takes a composite view model from
 * ViewModelCreator.TryCreate as its DataContext; that result may be null.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Transaction.Views
{
	public partial class TorsaTroRequestCompositeView : UserControl
	{
		public TorsaTroRequestCompositeView()
		{
			InitializeComponent();
			// Set after InitializeComponent, so bindings resolve again once this context is
			// assigned.
			this.DataContext = Pharmacy.Presentation.Helpers.ViewModelCreator.TryCreate<Pharmacy.Presentation.Module.Transaction.CompositeViewModels.TorsaTroRequestCompositeViewModel>();
		}
	}
}
