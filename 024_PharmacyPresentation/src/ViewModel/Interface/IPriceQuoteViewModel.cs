using Pharmacy.Presentation.Container.Interface;

namespace Pharmacy.Presentation.ViewModel.Interface
{
    /// <summary>
    /// The price quote view model, as its callers see it.
    /// </summary>
    public interface IPriceQuoteViewModel : IContainerViewModel
    {
    }
}
