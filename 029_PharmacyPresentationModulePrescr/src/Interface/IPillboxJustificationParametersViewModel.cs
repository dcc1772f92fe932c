using Pharmacy.Presentation.Container.Interface;

namespace Pharmacy.Presentation.Module.Prescription.Interface
{
    /// <summary>
    /// Pillbox justification parameters form.
    /// </summary>
    public interface IPillboxJustificationParametersViewModel : IContainerViewModel
    {
    }
}
