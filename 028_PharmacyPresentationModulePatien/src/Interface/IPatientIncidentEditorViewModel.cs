/*
 * Declares an incident editor view model that keeps its parent incident view model and can refresh
 * the editor's contents.
 */
using Pharmacy.Presentation.Container.Interface;
namespace Pharmacy.Presentation.Module.Patient.Interface
{
    public interface IPatientIncidentEditorViewModel : IContainerViewModel
    {
        IPatientIncidentViewModel ParentViewModel { get; set; }
        void PatientIncidentEditorRefresh();
    }
}
