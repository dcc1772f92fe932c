/*
 * Declares a task item editor. SetData loads it with a nullable new-item flag and a task item
 * contract, and Refresh refreshes it.
 */
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container.Interface;

namespace Pharmacy.Presentation.Module.Patient.Interface
{
    public interface IPatientTaskItemEditorViewModel : IContainerViewModel
    {
        void SetData(bool? isNewOne, TaskItemDataContract data);
        void Refresh();
    }
}
