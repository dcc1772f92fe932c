/*
 * Loads the patient header markup, then sets its data context through ViewModelCreator.
 */
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.CompositeViewModels;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    public partial class ShellPatientHeaderDetailView
    {
        public ShellPatientHeaderDetailView()
        {
            InitializeComponent();
            // Requests the same view-model type that ShellPatientDetailView uses.
            DataContext = ViewModelCreator.TryCreate<ShellPatientDetailViewModel>();
        }
    }
}
