/*
 * Declares a patient portal history grid row over TaskItemDataContract. Its backing task item can
 * be replaced through SetCurrentTaskItemDataContract.
 */
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Module.Patient.ViewModels;

namespace Pharmacy.Presentation.Module.Patient.Interface
{
    public interface IPatientPortalHistoryGridViewItemModel : IGridViewItemModel<TaskItemDataContract>
    {
        void SetCurrentTaskItemDataContract(TaskItemDataContract taskItem);
    }
}
