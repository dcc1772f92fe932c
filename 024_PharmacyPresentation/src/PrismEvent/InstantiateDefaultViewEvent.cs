using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    /// <summary>
    /// Published once the shell is ready, to open its default view; carries no data.
    /// </summary>
    public class InstantiateDefaultViewEvent : CompositePresentationEvent<InstantiateDefaultViewEvent>
    {
    }
}
