using Pharmacy.Presentation.Container.Interface;

namespace Pharmacy.Presentation.Module.Patient.Interface
{
    /// <summary>
    /// Paper claim card templates manager.
    /// </summary>
    public interface IPaperClaimCardTemplateManagerViewModel : IContainerViewModel
    {
    }
}
