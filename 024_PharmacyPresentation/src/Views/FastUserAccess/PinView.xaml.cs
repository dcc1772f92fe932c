/*
 * Picks the keyboard focus target in the PIN sign-in view from the state of the bound
 * PinViewModel. A data context change moves the PropertyChanged subscription from the old view
 * model to the new one. An ActiveUser change queues SetFocus on the dispatcher, and loading the
 * view calls it directly.
 */
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using Pharmacy.Presentation.ViewModel.FastUserAccess;

namespace Pharmacy.Presentation.Views.FastUserAccess
{
    /// <summary>
    /// Interaction logic for PinView.xaml
    /// </summary>
    public partial class PinView : System.Windows.Controls.UserControl
    {
        public PinView()
        {
            InitializeComponent();
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if(propertyChangedEventArgs.PropertyName == "ActiveUser")
            {
                // Background priority defers the focus change until the binding and layout work
                // caused by the new user has run.
                TbPin.Dispatcher.BeginInvoke(DispatcherPriority.Background, (ThreadStart)SetFocus);
            }
        }

        private void PinView_OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var oldViewModel = e.OldValue as PinViewModel;
            if(oldViewModel != null)
            {
                oldViewModel.PropertyChanged -= OnPropertyChanged;
            }
            var viewModel = e.NewValue as PinViewModel;
            if(viewModel != null)
            {
                viewModel.PropertyChanged += OnPropertyChanged;
            }
        }

        private void SetFocus()
        {
            var viewModel = (PinViewModel)DataContext;
            // Checks run in order: no user and an empty username box focus the username field, a
            // visible PIN box comes before the two-factor box, and the password box is the
            // fallback. For example, IsPinVisible false with no code required lands on TbPassword.
            if(viewModel.ActiveUser == null && string.IsNullOrEmpty(LblUsername.Text))
            {
                LblUsername.Focus();
            }
            else if(viewModel.IsPinVisible)
            {
                TbPin.Focus();
            }
            else if(viewModel.UserMustProvideTwoFactorAuthCode)
            {
                VerificationCodeTextBox.Focus();
            }
            else
            {
                TbPassword.Focus();
            }
        }

        private void PinView_OnLoaded(object sender, RoutedEventArgs e)
        {
            SetFocus();
        }
    }
}
