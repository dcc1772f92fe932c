using System.Windows.Controls;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// Payment card page of the card service; the view model loads it into this view's browser.
    /// </summary>
    public partial class AddPatientPaymentCardView : UserControl
    {
        public AddPatientPaymentCardView()
        {
            InitializeComponent();

            var viewModel = ViewModelCreator.TryCreate<AddPatientPaymentCardViewModel>();
            if (viewModel != null)
            {
                viewModel.WebView = PaymentCardBrowser.WebView;
            }
            DataContext = viewModel;
        }
    }
}
