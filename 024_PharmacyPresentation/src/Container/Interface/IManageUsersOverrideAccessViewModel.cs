using Pharmacy.Presentation.Composite.Interface;

namespace Pharmacy.Presentation.Container.Interface
{
    /// <summary>
    /// The manage users override access view model, as its callers see it.
    /// </summary>
    public interface IManageUsersOverrideAccessViewModel : IComposite
    {
    }
}
