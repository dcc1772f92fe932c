
namespace Pharmacy.Presentation.Container.Interface
{
    /// <summary>
    /// The erar detail view model, as its callers see it.
    /// </summary>
    public interface IErarDetailViewModel : IContainerViewModel
    {
    }
}
