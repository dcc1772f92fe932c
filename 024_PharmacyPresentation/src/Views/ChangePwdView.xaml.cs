using System.Windows;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Views
{
    public partial class ChangePwdView : Window
    {
        public ChangePwdView()
        {
            InitializeComponent();
            // The view model comes from a helper named TryCreate, so DataContext may end up null.
            DataContext = ViewModelCreator.TryCreate<ChangePwdViewModel>();
        }
    }
}
