using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.ViewModels;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    /// <summary>
    /// Reference ranges of the patient's lab tests.
    /// </summary>
    public partial class PatientLabReferenceRangeEditorView
    {
        public PatientLabReferenceRangeEditorView()
        {
            InitializeComponent();
            DataContext = ViewModelCreator.TryCreate<PatientLabReferenceRangeEditorViewModel>();
        }
    }
}
