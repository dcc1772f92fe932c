using System;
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
        }
    }
}
