using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    /// <summary>
    /// Published when a waive and discount notification of the active workflow is managed by itself.
    /// </summary>
    public class WaiveAndDiscountNotificationEvent : CompositePresentationEvent<WaiveAndDiscountNotificationEvent>
    { }
}
