/*
 * Code-behind for a window that builds its view model from a DIS issue list supplied through
 * Unity, and closes itself when that view model reports IsOpen becoming false.
 */
using System.ComponentModel;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel;
using Infrastructure.DataContract.DIS;
using Unity;
using Unity.Resolution;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// Interaction logic for DisIssuesManagementView.xaml
    /// </summary>
    public partial class DisIssuesManagementView
    {
        public DisIssuesManagementView()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Unity picks this constructor; the given list is passed to the view model through a
        /// DependencyOverride, so it is used instead of anything the container would resolve for
        /// that type.
        /// </summary>
        [InjectionConstructor]
        public DisIssuesManagementView(DisIssueManagementListDataContract issueManagement)
        {
            InitializeComponent();
            var viewModel = ViewModelCreator.TryCreate<DisIssueManagementViewModel>(
                new DependencyOverride<DisIssueManagementListDataContract>(issueManagement)
            );
            DataContext = viewModel;
            // If TryCreate gives null, the window still shows but has no DataContext and cannot
            // close itself through IsOpen.
            if (viewModel != null)
            {
                viewModel.PropertyChanged += OnViewModelPropertyChanged;
            }
        }

        /// <summary>
        /// Send and cancel set IsOpen to false: the window closes, as ChangePwdView closes on its own.
        /// </summary>
        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only an IsOpen change that leaves it false closes the window; other property
            // changes, and IsOpen turning true, are ignored.
            if (e.PropertyName == "IsOpen" && !((DisIssueManagementViewModel)sender).IsOpen)
            {
                Close();
            }
        }
    }
}
