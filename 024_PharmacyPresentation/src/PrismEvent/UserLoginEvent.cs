using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    /// <summary>
    /// Published once the user has logged on; carries no data.
    /// </summary>
    public class UserLoginEvent : CompositePresentationEvent<UserLoginEvent>
    {
    }
}
