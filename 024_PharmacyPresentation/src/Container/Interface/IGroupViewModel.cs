namespace Pharmacy.Presentation.Container.Interface
{
    /// <summary>
    /// A group tab (of a third party or an external module) shown as a container; like a grid
    /// row, it is not handled as a child view model by its parent.
    /// </summary>
    public interface IGroupViewModel : IContainerViewModel
    {
    }
}
