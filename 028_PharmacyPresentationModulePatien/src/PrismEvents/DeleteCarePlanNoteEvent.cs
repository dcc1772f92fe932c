/*
 * Self-typed Prism event whose only payload is the Restore flag.
 */
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.Module.Patient.PrismEvents
{
	public class DeleteCarePlanNoteEvent : CompositePresentationEvent<DeleteCarePlanNoteEvent>
	{
		public bool Restore { get; set; }
	}
}
