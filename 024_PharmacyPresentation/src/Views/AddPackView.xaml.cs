/*
 * Code-behind for a user control that gets its view model from ViewModelCreator and, once loaded,
 * puts keyboard focus in the product search's free-text box.
 */
using System.Windows;
using System.Windows.Controls;

using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Views
{
	/// <summary>
	/// Interaction logic for AddPackView.xaml
	/// </summary>
	public partial class AddPackView : UserControl
	{
		public AddPackView()
		{
			DataContext = ViewModelCreator.TryCreate<AddPackViewModel>();

			InitializeComponent();
		}

        private void AddPackView_OnLoaded(object sender, RoutedEventArgs e)
        {
            // BeginInvoke queues the focus call, so it runs after the Loaded handler returns
            // instead of during it.
            Dispatcher.BeginInvoke((System.Action)(() =>
            {
                ProductSearch.SearchControl.FreeTextSearchBox.Focus();

            }), new object[] { });
        }
    }
}
