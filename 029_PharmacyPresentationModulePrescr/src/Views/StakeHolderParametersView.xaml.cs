/*
 * Code-behind for the stakeholder parameters view. It sets a StakeHolderParametersViewModel as
 * DataContext, moves focus to the OK button once loaded, and turns certain single letter key
 * presses into automatic sign-off calls on the view model.
 */
using System.Windows;
using System.Windows.Input;
using Infrastructure.WPF;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.ViewModels;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    ///     Interaction logic for StakeHolderParametersView.xaml
    /// </summary>
    public partial class StakeHolderParametersView
    {

        public StakeHolderParametersView()
        {
            InitializeComponent();

            DataContext =
                ViewModelCreator.TryCreate<StakeHolderParametersViewModel>();


            // The focus call is queued on the dispatcher so it runs after the Loaded handler
            // finishes.
            Loaded += (a, b) => Dispatcher.BeginInvoke(() =>
            {
                OkButton.Focus();
            });

        }

        private void UserControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (DataContext is not StakeHolderParametersViewModel vm)
                return;

            if (vm.IsShowEditor)
                return;

            if (e.Key is Key.C or Key.D or Key.R or Key.V or Key.X or Key.O or Key.P or Key.I)
            {
                vm.AutomaticSignOff(e.Key.ToString());
            }
        }
    }
}
