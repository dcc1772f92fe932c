using Infrastructure.DataContract;
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    /// <summary>
    /// Published when the user context changes; UserContext is null once the user is logged out.
    /// </summary>
    public class UserContextChangedEvent : CompositePresentationEvent<UserContextChangedEvent>
    {
        public UserContextChangedEvent()
        {
        }

        public UserContextChangedEvent(IUserContext userContext)
        {
            UserContext = userContext;
        }

        public IUserContext UserContext { get; }
    }
}
