using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.CompositeViewModels;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    /// <summary>
    /// Lab tests of the patient: the list, the DSQ results and the detail of the selected test, each in its region.
    /// </summary>
    public partial class PatientLabTestCompositeView
    {
        public PatientLabTestCompositeView()
        {
            InitializeComponent();
            DataContext = ViewModelCreator.TryCreate<PatientLabTestCompositeViewModel>();
        }
    }
}
