namespace Pharmacy.Presentation.Container.Interface
{
    /// <summary>
    /// A grid of item models built from data contracts, without an editor.
    /// </summary>
    public interface IGridViewModelNoEditor : IContainerViewModel
    {
    }
}
