using Pharmacy.Presentation.ViewModel.Interface;

namespace Pharmacy.Presentation.Module.Patient.Interface
{
    /// <summary>
    /// Auto-complete search of the healthcare provider who reported a clinical item.
    /// </summary>
    public interface IHealthcareProviderSearchViewModel : IPrescriberSearchViewModel
    {
    }
}
