/*
 * Prism event typed on itself with no members, signalling a command-state change.
 */
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
	public class PatientCarePlanNoteSaveCancelCanExecuteChangedEvent : CompositePresentationEvent<PatientCarePlanNoteSaveCancelCanExecuteChangedEvent>
	{
	}
}
