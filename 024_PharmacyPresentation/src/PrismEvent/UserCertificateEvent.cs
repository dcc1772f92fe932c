using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    /// <summary>
    /// Carries no data; published once the user's DIS certificate has been asked for (accepted or cancelled).
    /// </summary>
    public class UserCertificateEvent : CompositePresentationEvent<UserCertificateEvent>
    {
    }
}
