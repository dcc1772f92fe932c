/*
 * Declares a lab test DSQ view model attached to a lab test composite. ResetDefault takes separate
 * flags for a patient change and for a filter reset.
 */
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Module.Patient.CompositeViewModels;
namespace Pharmacy.Presentation.Module.Patient.Interface
{
    public interface IPatientLabTestDSQViewModel : IContainerViewModel
    {
        PatientLabTestCompositeViewModel ParentCompositeViewModel { get; set; }
        void ResetDefault(bool patientChanged, bool resetFilter);
        void ValidateRefreshInitial();
    }
}
