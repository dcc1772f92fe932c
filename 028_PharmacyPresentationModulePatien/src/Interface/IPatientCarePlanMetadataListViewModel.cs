/*
 * List of care plan metadata entries that can be refreshed, unselected and reset.
 */
using Pharmacy.Presentation.Container.Interface;

namespace Pharmacy.Presentation.Module.Patient.Interface
{
    public interface IPatientCarePlanMetadataListViewModel : IContainerViewModel
    {
        void RefreshView();
        void UnselectAll();
        void ResetMetadataList();
    }
}
