using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    /// <summary>
    /// Published when the user logs out; carries no data.
    /// </summary>
    public class UserLogoutEvent : CompositePresentationEvent<UserLogoutEvent>
    {
    }
}
