
namespace Pharmacy.Presentation.Container.Interface
{
    /// <summary>
    /// The third party settings editor view model, as its callers see it.
    /// </summary>
    public interface IThirdPartySettingsEditorViewModel : IContainerViewModel
    {
    }
}
