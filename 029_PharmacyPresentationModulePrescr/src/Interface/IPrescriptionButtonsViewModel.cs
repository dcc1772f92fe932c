using Pharmacy.Presentation.Composite.Interface;

namespace Pharmacy.Presentation.Module.Prescription.Interface
{
    /// <summary>
    /// Tool bar of the prescription buttons.
    /// </summary>
    public interface IPrescriptionButtonsViewModel : IComposite
    {
    }
}
