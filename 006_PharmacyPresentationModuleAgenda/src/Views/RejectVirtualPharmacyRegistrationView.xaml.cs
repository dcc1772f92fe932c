/*
 * Code-behind for the registration rejection popup. It takes its view model from the shared
 * creator and puts keyboard focus on the reason text box once the view loads. It also sends key
 * presses through a helper that can run the reject command from the keyboard.
 */
using System;
using System.Windows;
using System.Windows.Input;

using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Agenda.ViewModels;

namespace Pharmacy.Presentation.Module.Agenda.Views
{
    /// <summary>
    /// Interaction logic for RejectVirtualPharmacyRegistrationView.xaml
    /// </summary>
    public partial class RejectVirtualPharmacyRegistrationView 
    {
        public RejectVirtualPharmacyRegistrationView()
        {
            DataContext = ViewModelCreator.TryCreate<RejectVirtualPharmacyRegistrationViewModel>();
            InitializeComponent();
            Loaded += (a, c) =>
            {
                // Focus is posted back through the dispatcher so it runs after the Loaded handling
                // has finished.
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    RejectReasonTextBox.Focus();
                }));
            };

            PreviewKeyDown += OnPreviewKeyDown;
        }

        private void OnPreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (DataContext is RejectVirtualPharmacyRegistrationViewModel viewModel)
            {
                // The helper gets the accept button and the reject command's CanExecute and
                // Execute delegates, and its return value marks the key handled. If DataContext is
                // not this view model, keys pass through untouched.
                e.Handled = ViewHelper.SaveOnEnter(e,
                    AcceptRejectRegistrationPopupCommandButton,
                    viewModel.RejectCommand.CanExecute,
                    viewModel.RejectCommand.Execute);
            }
        }
    }
}
