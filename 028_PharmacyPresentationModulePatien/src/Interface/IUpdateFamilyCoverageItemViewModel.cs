namespace Pharmacy.Presentation.Container.Interface.Patient
{
    /// <summary>
    /// One card group of the family coverage update.
    /// </summary>
    public interface IUpdateFamilyCoverageItemViewModel : IContainerViewModel
    {
    }
}
