using Pharmacy.Presentation.Container.Interface;

namespace Pharmacy.Presentation.ViewModel.Interface
{
    /// <summary>
    /// The group batch progression view model, as its callers see it.
    /// </summary>
    public interface IGroupBatchProgressionViewModel : IContainerViewModel
    {
    }
}
