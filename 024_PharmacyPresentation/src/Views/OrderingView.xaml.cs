/*
 * Hosts the ordering window: the constructor gets an OrderingViewModel from ViewModelCreator,
 * gives it the embedded browser client and this window, binds it, then initializes it, and the
 * window disposes it on closing.
 */
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel;
using System.ComponentModel;
using System.Windows;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// Interaction logic for OrderingView.xaml
    /// </summary>
    public partial class OrderingView : Window
    {
        private OrderingViewModel _orderingViewModel;

        public OrderingView()
        {
            InitializeComponent();

            var viewModel = ViewModelCreator.TryCreate<OrderingViewModel>();
            // TryCreate can return null; the window then opens with no data context and closing
            // disposes nothing.
            if (viewModel != null)
            {
                // Browser and window are set before Initialize runs, so both are in place when it
                // starts.
                viewModel.EoWebBrowser = this.BrowserView.EoBrowserClient;
                viewModel.CurrentWindow = this;
                this.DataContext = viewModel;

                viewModel.Initialize();
            }
            _orderingViewModel = viewModel;
        }

        /// <summary>
        /// Current window
        /// </summary>
        public Window CurrentWindow => this;

        #region Event Listeners

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if (_orderingViewModel != null)
            {
                _orderingViewModel.Dispose();
            }
        }
        #endregion
    }
}
