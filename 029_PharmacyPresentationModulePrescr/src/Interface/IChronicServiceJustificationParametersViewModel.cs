using Pharmacy.Presentation.Container.Interface;

namespace Pharmacy.Presentation.Module.Prescription.Interface
{
    /// <summary>
    /// Chronic service justification form (its view binds to the view model's members).
    /// </summary>
    public interface IChronicServiceJustificationParametersViewModel : IContainerViewModel
    {
    }
}
