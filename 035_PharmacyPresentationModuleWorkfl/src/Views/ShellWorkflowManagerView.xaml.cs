using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.ViewModel;
using Pharmacy.Presentation.Module.Workflow.ViewModels;

namespace Pharmacy.Presentation.Module.Workflow.Views
{
    /// <summary>
    /// Interaction logic for ShellWorkflowManagerView.xaml
    /// </summary>
    public partial class ShellWorkflowManagerView 
    {
        #region Properties
        /// <summary>
        /// Primary view model instance for the dashboard
        /// </summary>
        public ShellWorkflowManagerViewModel ViewModel { get; set; }
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="viewModel"></param>
        public ShellWorkflowManagerView(ShellWorkflowManagerViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
            // Kept as a typed property so code can reach the view model without casting
            // DataContext. Both are set from the same instance here, but setting DataContext later
            // does not update ViewModel.
            ViewModel = viewModel;
        }

        /// <summary>
        /// A click on the task manager tab (a grid, which has no command) shows or hides the workflow list.
        /// </summary>
        private void TaskManagerTabMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            ViewModel.ShowHideWorkflowListViewCommand.Execute();
        }
    }
}
