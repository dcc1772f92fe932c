using System.Windows;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Module.ProfessionalService.ViewModels;
using Pharmacy.Presentation.Views.Interface;

namespace Pharmacy.Presentation.Module.ProfessionalService.Views
{
    /// <summary>
    /// The window of a product monograph or a counselling sheet. Its Tag tells the opener how it
    /// was closed: the print response, or whether the counselling is still to be completed.
    /// </summary>
    public partial class MonographView : Window, IClosableWindow
    {
        public MonographView(MonographViewModel viewModel)
        {
            InitializeComponent();
            viewModel.ModalWindow = this;
            DataContext = viewModel;
            Loaded += (sender, e) => viewModel.InitializeViewModel();
        }

        public void Close(bool callComplete, DisplayCounsellingSheetResponseDataContract displayCounsellingSheetResponse = null)
        {
            Tag = displayCounsellingSheetResponse != null ? (object)displayCounsellingSheetResponse : callComplete;
            Close();
        }
    }
}
