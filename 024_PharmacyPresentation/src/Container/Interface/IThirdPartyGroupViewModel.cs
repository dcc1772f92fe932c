namespace Pharmacy.Presentation.Container.Interface
{
    /// <summary>
    /// One patient card and its insurance, as a tab of the third party settings.
    /// </summary>
    public interface IThirdPartyGroupViewModel : IGroupViewModel
    {
    }
}
