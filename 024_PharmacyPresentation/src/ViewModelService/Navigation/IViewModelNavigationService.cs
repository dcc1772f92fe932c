namespace Pharmacy.Presentation.ViewModelService.Navigation
{
    /// <summary>
    /// Marks the view models that the viewport manager navigates: it finds them as the data
    /// context of a region's view and passes its requests on through INavigationService.
    /// </summary>
    public interface IViewModelNavigationService : INavigationService
    {
    }
}
