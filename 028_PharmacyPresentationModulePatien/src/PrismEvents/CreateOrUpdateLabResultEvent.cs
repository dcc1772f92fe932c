/*
 * Self-typed Prism event whose instance carries a lab result data contract in LabResult.
 */
using Microsoft.Practices.Prism.Events;
using Pharmacy.DataContract.LabTest;

namespace Pharmacy.Presentation.Module.Patient.PrismEvents
{
	public class CreateOrUpdateLabResultEvent : CompositePresentationEvent<CreateOrUpdateLabResultEvent>
	{
		public LabResultDataContract LabResult { get; set; }
	}
}
