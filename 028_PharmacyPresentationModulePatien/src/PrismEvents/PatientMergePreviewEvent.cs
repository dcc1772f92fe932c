/*
 * Self-typed Prism event carrying an open flag, the current preview step, the patient to merge as
 * a base data contract, and pre-merge data.
 */
using Infrastructure.DataContract;
using Microsoft.Practices.Prism.Events;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.Presentation.Module.Patient.PrismEvents
{
	public class PatientMergePreviewEvent : CompositePresentationEvent<PatientMergePreviewEvent>
	{
		public bool IsOpen { get; set; }
		public PatientMergePreviewStep Step { get; set; }
		public DataContractBase PatientToMerge { get; set; }
		public PatientPreMergeDataContract PatientPreMerge { get; set; }
	}
}
