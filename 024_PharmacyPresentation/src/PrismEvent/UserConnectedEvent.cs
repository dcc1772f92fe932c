using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    /// <summary>
    /// Published once the user is connected and the user context is loaded; carries no data.
    /// </summary>
    public class UserConnectedEvent : CompositePresentationEvent<UserConnectedEvent>
    {
    }
}
