using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.ViewModels;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    /// <summary>
    /// Parameters of a patient merge: the patient to merge with the active one.
    /// </summary>
    public partial class PatientMergeParametersView
    {
        public PatientMergeParametersView()
        {
            InitializeComponent();
            DataContext = ViewModelCreator.TryCreate<PatientMergeParametersViewModel>();
        }
    }
}
