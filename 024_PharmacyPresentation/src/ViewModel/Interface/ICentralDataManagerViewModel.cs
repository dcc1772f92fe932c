using Pharmacy.Presentation.Container.Interface;

namespace Pharmacy.Presentation.ViewModel.Interface
{
    /// <summary>
    /// The central data manager page, shown in the browser view and navigated like a container.
    /// </summary>
    public interface ICentralDataManagerViewModel : IBrowserViewModel, IContainerViewModel
    {
    }
}
