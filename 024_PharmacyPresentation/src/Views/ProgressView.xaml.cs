/*
 * Shows a progress window bound to a view model supplied by the caller.
 */
using Pharmacy.Presentation.ViewModel;
using System.Windows;
using System.Windows.Input;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// Interaction logic for ProgressView.xaml
    /// </summary>
    public partial class ProgressView : Window
    {
        public ProgressView(ProgressViewModel viewModel)
        {
            InitializeComponent();
            this.DataContext = viewModel;
            // Shows the busy-in-background pointer over this window.
            this.Cursor = Cursors.AppStarting;
        }
    }
}
