/*
 * Code-behind for the workflow list view. It takes its view model through the constructor, sets it
 * as the DataContext and forwards list selection changes to that view model's
 * SetSelectedWorkflowCommand.
 */
using System.Windows;
using System.Windows.Controls;
using Pharmacy.Presentation.Module.Workflow.ViewModels;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Common;
using Pharmacy.DataContract.Common;
using System.Windows.Threading;
using Infrastructure.DataContract;

namespace Pharmacy.Presentation.Module.Workflow.Views
{
    /// <summary>
    /// Interaction logic for WorkflowListView.xaml
    /// </summary>
    public partial class WorkflowListView : UserControl
    {
        public WorkflowListView(WorkflowListViewModel viewModel)
        {
            this.InitializeComponent();
            // The selection handler reads this back and does nothing if the DataContext is not a
            // WorkflowListViewModel.
            this.DataContext = viewModel;
        }

        /// <summary>
        /// Picking a workflow in any of the lists runs SetSelectedWorkflowCommand (its lock check and activation).
        /// </summary>
        private void WorkflowsListSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var viewModel = DataContext as WorkflowListViewModel;
            // A cleared selection, or an item that is not a WorkflowDataViewModel, gives null
            // here; that null still goes to CanExecute, so the command decides whether to accept
            // it.
            var workflow = ((ListBox)sender).SelectedItem as WorkflowDataViewModel;
            if (viewModel != null && viewModel.SetSelectedWorkflowCommand.CanExecute(workflow))
            {
                viewModel.SetSelectedWorkflowCommand.Execute(workflow);
            }
        }
    }
}
