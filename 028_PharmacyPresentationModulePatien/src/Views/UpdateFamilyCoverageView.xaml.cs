using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.ViewModels;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    /// <summary>
    /// Family members that share the patient's coverage cards, to update with it.
    /// </summary>
    public partial class UpdateFamilyCoverageView
    {
        public UpdateFamilyCoverageView()
        {
            InitializeComponent();
            DataContext = ViewModelCreator.TryCreate<UpdateFamilyCoverageViewModel>();
        }
    }
}
