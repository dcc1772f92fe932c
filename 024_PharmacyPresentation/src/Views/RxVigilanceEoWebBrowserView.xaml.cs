/*
 * User control that builds its XAML content first, then takes as data context the view model
 * ViewModelCreator resolves for IRxVigilanceViewModel.
 */
namespace Pharmacy.Presentation.Views
{
    using Pharmacy.Presentation.Helpers;
    using Pharmacy.Presentation.Views.Interface;
    using System.Windows.Controls;

    public partial class RxVigilanceEoWebBrowserView : UserControl
    {
        public RxVigilanceEoWebBrowserView()
        {
            InitializeComponent();
            this.DataContext = ViewModelCreator.TryCreateByInterface<IRxVigilanceViewModel>();
        }
    }
}
