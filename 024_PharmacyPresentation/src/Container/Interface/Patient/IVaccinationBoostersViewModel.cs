/*
 * Contract for a container view model that binds and persists an array of vaccination boosters and
 * can reset its filters to defaults.
 */
using Infrastructure.Interface;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.ViewModelService.Persistence;

namespace Pharmacy.Presentation.Container.Interface.Patient
{
    public interface IVaccinationBoostersViewModel : IContainerViewModel,
        IPersistenceService<VaccinationBoosterDataContract[]>
    {
        void SetDefaultFilters();
        void SetBinding(VaccinationBoosterDataContract[] vaccinationBoosters);
    }
}
