using System.Windows.Controls;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// Adds a delivery phone number.
    /// </summary>
    public partial class AddDeliveryPhoneNumberView : UserControl
    {
        public AddDeliveryPhoneNumberView()
        {
            DataContext = ViewModelCreator.TryCreate<AddDeliveryPhoneNumberViewModel>();
            InitializeComponent();
        }
    }
}
