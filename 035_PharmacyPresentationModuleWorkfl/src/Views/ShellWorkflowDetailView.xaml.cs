/*
 * Code-behind for the shell workflow detail view. It builds the XAML content and then sets the
 * injected view model as the DataContext that all of its bindings resolve against.
 */
using System.Windows;
using System.Windows.Controls;
using Pharmacy.Presentation.Module.Workflow.ViewModels;

namespace Pharmacy.Presentation.Module.Workflow.Views
{
    /// <summary>
    /// Interaction logic for ShellWorkflowDetailView.xaml
    /// </summary>
    public partial class ShellWorkflowDetailView 
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="viewModel"></param>
        public ShellWorkflowDetailView(ShellWorkflowDetailViewModel viewModel)
        {
            InitializeComponent();

            DataContext = viewModel;
        }

        #endregion
    }
}
