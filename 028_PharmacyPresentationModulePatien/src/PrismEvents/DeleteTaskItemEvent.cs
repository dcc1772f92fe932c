/*
 * Self-typed Prism event whose instance carries one task item data contract in TaskItem.
 */
using Microsoft.Practices.Prism.Events;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.Presentation.Module.Patient.PrismEvents
{
	public class DeleteTaskItemEvent : CompositePresentationEvent<DeleteTaskItemEvent>
	{
		public TaskItemDataContract TaskItem { get; set; }
	}
}
