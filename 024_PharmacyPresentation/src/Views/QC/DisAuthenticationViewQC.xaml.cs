/*
 * Hosts the QC dis-authentication view model, hands it each typed password, and sends key presses
 * through a helper that can run its login command.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel.QC;

namespace Pharmacy.Presentation.Views.QC
{
    public partial class DisAuthenticationViewQC : UserControl
    {
        public DisAuthenticationViewQC()
        {
            InitializeComponent();

            DataContext = ViewModelCreator.TryCreate<DisAuthenticationViewModelQC>();

            Loaded += (sender, args) =>
            {
                // Queued on the dispatcher so focusing runs after the Loaded handler returns.
                Dispatcher.BeginInvoke(new System.Action(() => TbPassword.Focus()));
            };

            PreviewKeyDown += OnPreviewKeyDown;
        }

        /// <summary>
        /// A PasswordBox cannot bind its password, so each change is handed to the view model.
        /// </summary>
        private void TbPassword_PasswordChanged(object sender, RoutedEventArgs e)
        {
            var vm = DataContext as DisAuthenticationViewModelQC;

            if (vm != null)
            {
                vm.Password = TbPassword.Password;
            }
        }

        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            var vm = DataContext as DisAuthenticationViewModelQC;

            if (vm != null)
            {
                // The helper's return value becomes e.Handled, so true stops the key from routing
                // further; it receives the login button and the command's delegates.
                e.Handled = ViewHelper.SaveOnEnter(e, LoginDisButton, vm.LoginCommand.CanExecute, vm.LoginCommand.Execute);
            }
        }
    }
}
