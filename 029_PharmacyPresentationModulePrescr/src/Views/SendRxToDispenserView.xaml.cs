/*
 * Code-behind for the send-to-dispenser view. It sets DataContext to a SendRxToDispenserViewModel,
 * and once loaded it focuses the dispenser combo box and opens its drop-down.
 */
using System.Windows;
using Infrastructure.WPF;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.ViewModels;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    ///     Interaction logic for SendRxToDispenserView.xaml
    /// </summary>
    public partial class SendRxToDispenserView
    {
        public SendRxToDispenserView()
        {
            InitializeComponent();

            DataContext =
                ViewModelCreator.TryCreate<SendRxToDispenserViewModel>();

            // BeginInvoke queues the focus call, so it runs after the Loaded handler has returned
            // rather than inside it.
            Loaded += (a, b) => Dispatcher.BeginInvoke(() =>
            {
                DispenserComboBox.Focus();
                DispenserComboBox.IsDropDownOpen = true;
            });
        }
    }
}
