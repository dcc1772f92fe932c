namespace Pharmacy.Presentation.Views
{
    using Pharmacy.Presentation.Helpers;
    using Pharmacy.Presentation.ViewModel;

    /// <summary>
    /// Dialog that clears the user's EHR certificate and DIS PIN.
    /// </summary>
    public partial class ResetEHRCertificateView : System.Windows.Window
    {
        public ResetEHRCertificateView()
        {
            InitializeComponent();
            var viewModel = ViewModelCreator.TryCreate<ResetEHRCertificateViewModel>();
            if (viewModel != null)
            {
                viewModel.CloseAction = Close;
            }
            DataContext = viewModel;
        }
    }
}
