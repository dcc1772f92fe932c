/*
 * Contract for a group view model that persists a group data contract and is filled from a
 * patient's insurance data.
 */
using Infrastructure.Interface;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.ViewModelService.Persistence;

namespace Pharmacy.Presentation.Container.Interface.Prescription
{
    public interface INmsExternalModuleGroupViewModel : IGroupViewModel, IPersistenceService<NmsExternalModuleGroupViewModelDataContract>
    {
        void SetNmsExternalModuleGroupData(InsuranceDataContract insuranceData);
    }
}
