using Pharmacy.Presentation.Container.Interface;

namespace Pharmacy.Presentation.Module.Prescription.Interface
{
    /// <summary>
    /// Detailed Rx list print parameters form.
    /// </summary>
    public interface IPrintDetailedRxListParametersViewModel : IContainerViewModel
    {
    }
}
