using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.ViewModels;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    /// <summary>
    /// A care plan and the notes in it.
    /// </summary>
    public partial class PatientCarePlanNoteGroupDetailView
    {
        public PatientCarePlanNoteGroupDetailView()
        {
            InitializeComponent();
            DataContext = ViewModelCreator.TryCreate<PatientCarePlanNoteGroupDetailViewModel>();
        }
    }
}
