using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.CompositeViewModels;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    /// <summary>
    /// Care plan notes of the patient: the list, and the detail of the selected note or care plan, each in its region.
    /// </summary>
    public partial class PatientCarePlanNoteCompositeView
    {
        public PatientCarePlanNoteCompositeView()
        {
            InitializeComponent();
            DataContext = ViewModelCreator.TryCreate<PatientCarePlanNoteCompositeViewModel>();
        }
    }
}
