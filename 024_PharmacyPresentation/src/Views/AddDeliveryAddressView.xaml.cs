using System.Windows.Controls;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// Adds a delivery address; the address fields are the patient address view over the same
    /// view model.
    /// </summary>
    public partial class AddDeliveryAddressView : UserControl
    {
        public AddDeliveryAddressView()
        {
            DataContext = ViewModelCreator.TryCreate<AddDeliveryAddressViewModel>();
            InitializeComponent();
        }
    }
}
