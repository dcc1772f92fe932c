using Pharmacy.Presentation.Container.Interface;

namespace Pharmacy.Presentation.Module.Prescription.Interface
{
    /// <summary>
    /// Delivery form print parameters form.
    /// </summary>
    public interface IPrintDeliveryFormParametersViewModel : IContainerViewModel
    {
    }
}
