using Pharmacy.Presentation.Container.Interface;

namespace Pharmacy.Presentation.Module.Prescription.Interface
{
    /// <summary>
    /// Search criteria of the prescription list (one view per province).
    /// </summary>
    public interface IPrescriptionListSearchCriteriaViewModel : IContainerViewModel
    {
    }
}
