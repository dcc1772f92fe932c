using Pharmacy.Presentation.Container.Interface;

namespace Pharmacy.Presentation.ViewModel.Interface
{
    /// <summary>
    /// The prescription log view model, as its callers see it.
    /// </summary>
    public interface IPrescriptionLogViewModel : IContainerViewModel
    {
    }
}
