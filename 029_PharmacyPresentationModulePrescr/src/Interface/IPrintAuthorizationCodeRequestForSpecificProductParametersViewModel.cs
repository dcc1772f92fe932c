using Pharmacy.Presentation.Container.Interface;

namespace Pharmacy.Presentation.Module.Prescription.Interface
{
    /// <summary>
    /// Authorization code request print parameters form for one product.
    /// </summary>
    public interface IPrintAuthorizationCodeRequestForSpecificProductParametersViewModel : IContainerViewModel
    {
    }
}
