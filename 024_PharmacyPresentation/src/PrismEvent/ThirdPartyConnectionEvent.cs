using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    /// <summary>
    /// Carries no data; published once the application has started so the third-party counts are requested.
    /// </summary>
    public class ThirdPartyConnectionEvent : CompositePresentationEvent<ThirdPartyConnectionEvent>
    {
    }
}
