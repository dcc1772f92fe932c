/*
 * Prism event typed on itself with no members, a refresh signal.
 */
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
	public class RefreshPatientNotesEvent : CompositePresentationEvent<RefreshPatientNotesEvent>
	{ 
	}
}
