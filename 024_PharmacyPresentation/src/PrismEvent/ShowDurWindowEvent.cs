using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    /// <summary>
    /// Asks to open the DUR window for the given operation.
    /// </summary>
    public class ShowDurWindowEvent : CompositePresentationEvent<ShowDurWindowEvent>
    {
        public IDurOperation DurOperationStarted { get; set; }
    }
}
