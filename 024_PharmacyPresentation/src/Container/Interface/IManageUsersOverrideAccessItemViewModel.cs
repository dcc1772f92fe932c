
namespace Pharmacy.Presentation.Container.Interface
{
    /// <summary>
    /// The manage users override access item view model, as its callers see it.
    /// </summary>
    public interface IManageUsersOverrideAccessItemViewModel : IContainerViewModel
    {
    }
}
