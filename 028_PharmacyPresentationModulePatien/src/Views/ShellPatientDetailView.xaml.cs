/*
 * Loads the patient detail shell markup, then sets a ShellPatientDetailViewModel from
 * ViewModelCreator as its data context.
 */
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.CompositeViewModels;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    public partial class ShellPatientDetailView
    {
        public ShellPatientDetailView()
        {
            InitializeComponent();
            DataContext = ViewModelCreator.TryCreate<ShellPatientDetailViewModel>();
        }
    }
}
