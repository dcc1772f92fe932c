using Pharmacy.Presentation.Container.Interface;

namespace Pharmacy.Presentation.Module.Prescription.Interface
{
    /// <summary>
    /// Compliance pack preparation parameters form.
    /// </summary>
    public interface ICompliancePackPreparationParametersViewModel : IContainerViewModel
    {
    }
}
