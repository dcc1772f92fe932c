/*
 * Self-typed Prism event whose instance carries a care plan data contract in CarePlan.
 */
using Microsoft.Practices.Prism.Events;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.Presentation.Module.Patient.PrismEvents
{
	public class CreateCarePlanNoteEvent : CompositePresentationEvent<CreateCarePlanNoteEvent>
	{
		public CarePlanDataContract CarePlan
		{
			get;
			set;
		}
	}
}
