/*
 * Code-behind for the workstations window. It selects the first workstation type, lets callers
 * trigger the WorkstationsViewModel load, cleans up ViewModelLocator while closing, and shuts the
 * whole application down once the window has closed.
 */
using System.ComponentModel;
using System.Windows;
using Pharmacy.Presentation.Launcher.ViewModel;

namespace Pharmacy.Presentation.Launcher.Views
{
    /// <summary>
    /// Description for WorkstationsWindow.
    /// </summary>
    public partial class WorkstationsWindow : Window
    {
        /// <summary>
        /// Initializes a new instance of the WorkstationsWindow class.
        /// </summary>
        public WorkstationsWindow()
        {
            this.InitializeComponent();

            this.Closing += (s, e) =>
            {
                ViewModelLocator.Cleanup();
            };

            // The ComboBox starts on its first entry, index 0.
            WorkstationTypesComboBox.SelectedIndex = 0;
        }

        public void LoadWorkstations()
        {
            var viewModel = this.DataContext as WorkstationsViewModel;
            // Load is skipped when DataContext holds no WorkstationsViewModel.
            if (viewModel != null)
            {
                viewModel.Load();
            }
        }

        protected override void OnClosed(System.EventArgs e)
        {
            base.OnClosed(e);
            // Closing this window ends the whole application, not only the window.
            Application.Current.Shutdown();
        }
    }
}
