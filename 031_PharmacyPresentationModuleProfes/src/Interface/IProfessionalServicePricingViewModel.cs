using Pharmacy.Presentation.Container.Interface;

namespace Pharmacy.Presentation.Module.ProfessionalService.Interface
{
    /// <summary>
    /// The pricing of the selected professional service, shown in the pricing region.
    /// </summary>
    public interface IProfessionalServicePricingViewModel : IContainerViewModel
    {
    }
}
