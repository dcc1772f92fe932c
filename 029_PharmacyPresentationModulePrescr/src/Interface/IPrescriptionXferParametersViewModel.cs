using Pharmacy.Presentation.Container.Interface;

namespace Pharmacy.Presentation.Module.Prescription.Interface
{
    /// <summary>
    /// Prescription transfer (in or out) parameters form.
    /// </summary>
    public interface IPrescriptionXferParametersViewModel : IContainerViewModel
    {
    }
}
