using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.ViewModelService.Persistence;

namespace Pharmacy.Presentation.Module.ProfessionalService.Interface
{
    /// <summary>
    /// The administrative service shown in the professional services top region; a child of the
    /// professional service composite, which passes it its view state and gathers its dirty flags.
    /// </summary>
    public interface IAdministrativeServiceViewModel : IContainerViewModel, IPersistenceService
    {
    }
}
