/*
 * Contract for a container view model that binds and persists an array of vaccinations and reports
 * whether it holds any.
 */
using Infrastructure.Interface;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.ViewModelService.Persistence;

namespace Pharmacy.Presentation.Container.Interface.Patient
{
    public interface IPendingVaccinationsViewModel : IContainerViewModel,
        IPersistenceService<VaccinationDataContract[]>
    {
        void SetBinding(VaccinationDataContract[] vaccinations);
        bool HasItem { get; }
    }
}
