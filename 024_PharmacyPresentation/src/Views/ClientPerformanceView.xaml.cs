/*
 * Window for client performance data, bound to a view model it creates itself. After each model
 * refresh, focus moves to the chart, Escape closes the window, and closing asks the model to clear
 * its collections.
 */
namespace Pharmacy.Presentation.Views
{
    using Pharmacy.Presentation.Helpers;
    using Pharmacy.Presentation.ViewModel;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    /// <summary>
    /// Interaction logic for ClientPerformanceView.xaml
    /// </summary>
    public partial class ClientPerformanceView : System.Windows.Window
    {
        public ClientPerformanceView()
        {
            this.InitializeComponent();

            // The result may be null; the check below then skips the event hookup and the window
            // runs without bound data.
            var viewmodel = ViewModelCreator.TryCreate<ClientPerformanceViewModel>();
            this.DataContext = viewmodel;

            if (viewmodel != null)
            {
                viewmodel.AfterRefresh += AfterRefresh;
            }

            // PreviewKeyDown tunnels from the window downward, so Escape is seen even when a
            // focused child would handle it.
            PreviewKeyDown += HandleEsc;
        }
        private void AfterRefresh()
        {
            Chart.Focus();
        }

        private void HandleEsc(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
                this.Close();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);

            var viewModel = DataContext as ClientPerformanceViewModel;
            if (viewModel != null)
            {
                viewModel.ClearCollections();
            }
        }
        private void TopServerCallsListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Keeps the selected server call visible in the list.
            this.TopServerCallsListBox.ScrollIntoView(this.TopServerCallsListBox.SelectedItem);
        }
    }
}
