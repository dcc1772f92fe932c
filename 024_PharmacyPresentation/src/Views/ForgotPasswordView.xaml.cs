/*
 * Forgot-password window that creates its view model and focuses the login box once loaded. It
 * also hands the view model callbacks to close the window and to focus the validation-code box.
 */
using System;
using System.Windows;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Views
{
    public partial class ForgotPasswordView
    {
        public ForgotPasswordView()
        {
            InitializeComponent();
            var viewModel = ViewModelCreator.TryCreate<ForgotPasswordViewModel>();
            DataContext = viewModel;

            // Fills each callback only if the view model has none yet, and skips both when
            // creation returned null.
            if (viewModel != null && viewModel.CloseAction == null)
                viewModel.CloseAction = new Action(Close);

            Loaded += (a, b) => Dispatcher.BeginInvoke((Action)(() => LoginTextBox.Focus()));
            
            if (viewModel != null && viewModel.FocusValidationCodeTextBoxAction == null)
                viewModel.FocusValidationCodeTextBoxAction = FocusValidationCodeTextBox;
        }

        private void FocusValidationCodeTextBox()
        {
            ValidationCodeTextBox.Focus();
        }
    }
}
