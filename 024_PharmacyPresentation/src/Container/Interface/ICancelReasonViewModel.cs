
namespace Pharmacy.Presentation.Container.Interface
{
    /// <summary>
    /// The cancel reason view model, as its callers see it.
    /// </summary>
    public interface ICancelReasonViewModel : IContainerViewModel
    {
    }
}
