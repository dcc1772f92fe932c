/*
 * Code-behind for the main window. It forwards the App's startup calls to the MainViewModel held
 * in DataContext, and cleans up ViewModelLocator when the window closes.
 */
using System.Windows;
using Pharmacy.Presentation.Launcher.ViewModel;

namespace Pharmacy.Presentation.Launcher
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        #region Constructor
        public MainWindow()
        {
            this.InitializeComponent();
            this.Closing += (s, e) =>
            {
                ViewModelLocator.Cleanup();
            };
        }

        public void GetServerInfo()
        {
            // If DataContext is not a MainViewModel, or is null, the call does nothing.
            var viewModel = this.DataContext as MainViewModel;
            viewModel?.GetServerInfo();
        }

        public void CloseOrKillShell()
        {
            var viewModel = this.DataContext as MainViewModel;
            viewModel?.CloseOrKillShell();
        }
        #endregion Constructor
    }
}
