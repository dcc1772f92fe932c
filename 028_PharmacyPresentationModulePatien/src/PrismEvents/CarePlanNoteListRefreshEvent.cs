/*
 * Prism event with no payload; the care plan note proxy publishes it on completion.
 */
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.Module.Patient.PrismEvents
{
    public class CarePlanNoteListRefreshEvent : CompositePresentationEvent<CarePlanNoteListRefreshEvent>
    {
    }
}
