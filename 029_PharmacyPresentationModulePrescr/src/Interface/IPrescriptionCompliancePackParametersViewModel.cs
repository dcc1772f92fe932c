using Pharmacy.Presentation.Container.Interface;

namespace Pharmacy.Presentation.Module.Prescription.Interface
{
    /// <summary>
    /// Compliance pack print parameters form of a prescription.
    /// </summary>
    public interface IPrescriptionCompliancePackParametersViewModel : IContainerViewModel
    {
    }
}
