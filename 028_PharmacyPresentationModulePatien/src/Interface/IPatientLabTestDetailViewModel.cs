/*
 * Declares the lab test detail view model. It shows a selected lab test item, can include deleted
 * results, and exposes a Prism DelegateCommand for managing the lab test.
 */
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Module.Patient.CompositeViewModels;
using Pharmacy.Presentation.Module.Patient.ViewModels;
namespace Pharmacy.Presentation.Module.Patient.Interface
{
    public interface IPatientLabTestDetailViewModel : IContainerViewModel
    {
        PatientLabTestCompositeViewModel ParentCompositeViewModel { get; set; }
        void RefreshView(PatientLabTestItemViewModel selectedLabTest, bool includeDeletedResults);
        void ValidatePatientUpdateWorkflow();
        DelegateCommand ManageLabTestCommand { get; }
    }
}
