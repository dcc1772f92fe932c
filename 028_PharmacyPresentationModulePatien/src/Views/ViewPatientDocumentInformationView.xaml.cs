using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.ViewModels;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    /// <summary>
    /// Information of a patient document.
    /// </summary>
    public partial class ViewPatientDocumentInformationView
    {
        public ViewPatientDocumentInformationView()
        {
            InitializeComponent();
            DataContext = ViewModelCreator.TryCreate<ViewPatientDocumentInformationViewModel>();
        }
    }
}
