/*
 * Self-typed Prism event whose instance carries a DIS query response whose result is a medical
 * condition history data contract.
 */
using Infrastructure.DataContract.DIS;
using Microsoft.Practices.Prism.Events;
using Pharmacy.DataContract.DIS;

namespace Pharmacy.Presentation.Module.Patient.PrismEvents
{
	public class DisMedicalConditionHistoryResultEvent : CompositePresentationEvent<DisMedicalConditionHistoryResultEvent>
	{
        public DisQueryResponse<DisMedicalConditionHistoryDataContract> DisMedicalConditionHistoryResult { get; set; }
    }
}
