using Pharmacy.Presentation.Container.Interface;

namespace Pharmacy.Presentation.TorsaTro.Interface
{
    /// <summary>
    /// The erar prescription detail view model, as its callers see it.
    /// </summary>
    public interface IErarPrescriptionDetailViewModel : IContainerViewModel
    {
    }
}
