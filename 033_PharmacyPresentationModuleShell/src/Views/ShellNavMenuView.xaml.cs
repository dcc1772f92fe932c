/*
 * Code-behind for the shell navigation menu. It stores the region manager, builds the controls and
 * then sets a created view model as DataContext. A double-click on the task counter calls that
 * view model's traced active-task count method.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Pharmacy.Presentation.Module.Shell.CompositeViewModels;
using Pharmacy.Presentation.ViewModel.Interface;
using Microsoft.Practices.Prism.Regions;
using Infrastructure.Common;
using Pharmacy.Presentation.Module.Shell.Resources;
using Pharmacy.Presentation.Helpers;

namespace Pharmacy.Presentation.Module.Shell.Views
{
    /// <summary>
    /// Interaction logic for ShellNavMenuView.xaml
    /// </summary>
    public partial class ShellNavMenuView : UserControl
    {
        protected IRegionManager RegionManager { get; set; }

        public ShellNavMenuView(IRegionManager regionManager)
        {
            RegionManager = regionManager;

            // The controls are built before DataContext is assigned, so bindings resolve against
            // the view model once it is set.
            InitializeComponent();

            DataContext = ViewModelCreator.TryCreate<ShellNavMenuViewModel>();
        }

        private void TaskItemsCounter_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // The "as" cast gives null if DataContext is not a ShellNavMenuViewModel, and the
            // double-click then does nothing.
            var viewModel = DataContext as ShellNavMenuViewModel;
            if (viewModel != null)
            {
                viewModel.GetActiveTaskItemsCountWithTrace();
            }
        }
    }
}
