using System;
using System.ComponentModel;
using System.Windows;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel;


namespace Pharmacy.Presentation.Views
{
    public partial class ResetPasswordView : Window
    {
        public ResetPasswordView()
        {
            InitializeComponent();
            ResetPasswordViewModel vm = ViewModelCreator.TryCreate<ResetPasswordViewModel>();
            DataContext = vm;
            // TryCreate may return null, so each use of vm is guarded.
            if (vm != null && !vm.HasCurrentUserRoleAccess)
            {
                this.Height = 410;
            }
            if ((vm != null) && (vm.CloseAction == null))
            {
                // Keeps any CloseAction already assigned; only a missing one is set, letting the
                // view model close this window.
                vm.CloseAction = new Action(() => this.Close());
            }
            if (vm != null)
            {
                vm.PropertyChanged += OnViewModelPropertyChanged;
            }
        }

        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Outside the shell (from the logon window) the answer sets IsOpen to false and the
            // window closes; from the shell the view model's CloseAction closes it.
            var vm = (ResetPasswordViewModel)sender;
            if (e.PropertyName == "IsOpen" && !vm.IsOpen && !vm.IsFromShell)
            {
                Close();
            }
        }
    }
}
