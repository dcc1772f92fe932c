using Pharmacy.Presentation.Container.Interface;

namespace Pharmacy.Presentation.Module.Prescription.Interface
{
    /// <summary>
    /// Authorization code request print parameters form.
    /// </summary>
    public interface IPrintAuthorizationCodeRequestParametersViewModel : IContainerViewModel
    {
    }
}
