/*
 * Prism event with no payload; the event type alone is the signal.
 */
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.Module.Patient.PrismEvents
{
	public class LabResultAfterUpdateEvent : CompositePresentationEvent<LabResultAfterUpdateEvent>
	{
	}
}
