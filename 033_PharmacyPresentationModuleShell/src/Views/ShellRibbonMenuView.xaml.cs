/*
 * Hosts the shell's ribbon menu with a ShellRibbonMenuViewModel as its data context. When that
 * view model raises Cancel, the view closes an open ribbon drop-down button.
 */
using System.Linq;
using System.Windows.Controls;
using Pharmacy.Presentation.Module.Shell.CompositeViewModels;
using Pharmacy.Presentation.Helpers;
using Microsoft.Practices.Prism.Regions;
using Telerik.Windows.Controls;

namespace Pharmacy.Presentation.Module.Shell.Views
{
    /// <summary>
    /// Interaction logic for ShellRibbonMenuView.xaml
    /// </summary>
    public partial class ShellRibbonMenuView : UserControl, IRegionMemberLifetime
    {
        public ShellRibbonMenuView()
        {
            InitializeComponent();

            // TryCreate may yield null, in which case DataContext stays null and no Cancel handler
            // is attached.
            var viewModel = ViewModelCreator.TryCreate<ShellRibbonMenuViewModel>();
            DataContext = viewModel;

            if (viewModel != null)
            {
                viewModel.Cancel += Cancel;
            }
        }

        /// <summary>
        /// Keep this view alive in region inspite of removal from region.
        /// </summary>
        public bool KeepAlive
        {
            get { return true; }
        }

        private void Cancel()
        {
            // Looks for ribbon drop-down buttons among this view's child controls.
            var dropDowns = this.ChildrenOfType<RadRibbonDropDownButton>();
            if (dropDowns == null)
                return;

            // Only the first open drop-down found is closed; any others stay open.
            var dropDown = dropDowns.FirstOrDefault(c => c.IsOpen);
            if (dropDown != null)
                dropDown.IsOpen = false;
        }
    }
}
