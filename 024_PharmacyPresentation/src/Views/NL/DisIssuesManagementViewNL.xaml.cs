/*
 * Window bound to the issue-management view model. It listens to the model's PropertyChanged and
 * closes itself when IsOpen becomes false.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Pharmacy.Presentation.ViewModel.NL;

namespace Pharmacy.Presentation.Views.NL
{
    public partial class DisIssuesManagementViewNL : Window
    {
        public DisIssuesManagementViewNL(DisIssueManagementViewModelNL viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
            viewModel.PropertyChanged += OnViewModelPropertyChanged;
        }

        /// <summary>
        /// Send and cancel set IsOpen to false: the window closes.
        /// </summary>
        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Other property names, and IsOpen turning true, leave the window open. The cast
            // assumes the sender is the model subscribed in the constructor.
            if (e.PropertyName == "IsOpen" && !((DisIssueManagementViewModelNL)sender).IsOpen)
            {
                Close();
            }
        }
    }
}
