using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    /// <summary>
    /// Published when the application is asked to exit; carries no data.
    /// </summary>
    public class ExitEvent : CompositePresentationEvent<ExitEvent>
    {
    }
}
