/*
 * Adds two things to the patient task items contract: a link back to the care plan note detail
 * view model and a Create action.
 */
using Infrastructure.DataContract;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Helpers;

namespace Pharmacy.Presentation.Module.Patient.Interface
{
    public interface IPatientCarePlanNoteTaskItemsViewModel : IPatientTaskItemsViewModel
    {
        IPatientCarePlanNoteDetailViewModel ParentComposite { get; set; }

        void Create();
    }
}
