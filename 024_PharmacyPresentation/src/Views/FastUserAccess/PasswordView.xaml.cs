/*
 * Puts keyboard focus in the password sign-in view on the field that the bound PasswordViewModel
 * needs next. When the data context changes, the PropertyChanged subscription moves from the old
 * view model to the new one, so a replaced view model stops driving focus here. An ActiveUser
 * change queues SetFocus on the dispatcher, and loading the view calls it directly.
 */
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using Pharmacy.Presentation.ViewModel.FastUserAccess;

namespace Pharmacy.Presentation.Views.FastUserAccess
{
    /// <summary>
    /// Interaction logic for PasswordView.xaml
    /// </summary>
    public partial class PasswordView 
    {
        public PasswordView()
        {
            InitializeComponent();
        }

        private void PasswordView_OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var oldViewModel = e.OldValue as PasswordViewModel;
            if (oldViewModel != null)
            {
                oldViewModel.PropertyChanged -= OnPropertyChanged;
            }

            var viewModel = e.NewValue as PasswordViewModel;
            if (viewModel != null)
            {
                viewModel.PropertyChanged += OnPropertyChanged;
            }
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if(e.PropertyName == "ActiveUser")
            {
                // Background priority runs SetFocus after pending higher-priority work such as
                // binding and layout, so the fields reflect the new user before focus is chosen.
                TbPassword.Dispatcher.BeginInvoke(DispatcherPriority.Background, (ThreadStart)SetFocus);
            }
        }

        private void PasswordView_OnLoaded(object sender, RoutedEventArgs e)
        {            
            SetFocus();
        }

        private void SetFocus()
        {
            var viewModel = (PasswordViewModel) DataContext;

            if (viewModel.ActiveUser == null && string.IsNullOrEmpty(LblUsername.Text))
            {
                LblUsername.Focus();
            }
            else if (viewModel.UserMustProvideTwoFactorAuthCode)
            {
                VerificationCodeTextBox.Focus();
            }
            else
            {
                TbPassword.Focus();
            }
        }
    }
}
