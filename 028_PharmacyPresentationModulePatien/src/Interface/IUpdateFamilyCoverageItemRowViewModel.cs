namespace Pharmacy.Presentation.Container.Interface.Patient
{
    /// <summary>
    /// One family member row under a card group of the family coverage update.
    /// </summary>
    public interface IUpdateFamilyCoverageItemRowViewModel : IContainerViewModel
    {
    }
}
