using System.Windows.Controls;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel.Interface;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// The pack fields of a product; a view that embeds it binds its own pack view model over the
    /// one created here.
    /// </summary>
    public partial class PackInformationView : UserControl
    {
        public PackInformationView()
        {
            DataContext = ViewModelCreator.TryCreateByInterface<IPackInformationViewModel>();
            InitializeComponent();
        }
    }
}
