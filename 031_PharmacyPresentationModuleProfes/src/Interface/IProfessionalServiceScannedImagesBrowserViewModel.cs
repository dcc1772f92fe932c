using Pharmacy.Presentation.Container.Interface.Scan;

namespace Pharmacy.Presentation.Module.ProfessionalService.Interface
{
    /// <summary>
    /// Scanned images attached to a professional service.
    /// </summary>
    public interface IProfessionalServiceScannedImagesBrowserViewModel : IScannedImagesBrowserViewModel
    {
    }
}
