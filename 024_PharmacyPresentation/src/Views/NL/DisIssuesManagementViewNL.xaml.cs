using System.Windows;
using System.Windows.Controls;
using Pharmacy.Presentation.ViewModel.NL;

namespace Pharmacy.Presentation.Views.NL
{
    public partial class DisIssuesManagementViewNL : Window
    {
        /// <summary>
        /// Bindings in the issue list and header resolve against this injected view model.
        /// </summary>
        public DisIssuesManagementViewNL(DisIssueManagementViewModelNL viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
