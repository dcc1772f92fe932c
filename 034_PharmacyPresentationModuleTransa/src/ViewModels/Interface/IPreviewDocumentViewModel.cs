using Pharmacy.Presentation.Container.Interface;

namespace Pharmacy.Presentation.Container.Interface.Transaction
{
    /// <summary>
    /// Popup that previews an uploaded refill-request document; the preview view is created with
    /// the view model registered for it.
    /// </summary>
    public interface IPreviewDocumentViewModel : IContainerViewModel
    {
    }
}
