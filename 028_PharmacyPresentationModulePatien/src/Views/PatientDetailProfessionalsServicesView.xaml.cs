using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.ViewModels;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    /// <summary>
    /// Professional services of the patient file.
    /// </summary>
    public partial class PatientDetailProfessionalsServicesView
    {
        public PatientDetailProfessionalsServicesView()
        {
            InitializeComponent();
            DataContext = ViewModelCreator.TryCreate<PatientDetailProfessionalsServicesViewModel>();
        }
    }
}
