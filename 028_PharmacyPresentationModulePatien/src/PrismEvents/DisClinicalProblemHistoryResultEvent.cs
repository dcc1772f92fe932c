/*
 * Self-typed Prism event whose instance carries a DIS query response whose result is a clinical
 * problem history data contract.
 */
using Infrastructure.DataContract.DIS;
using Microsoft.Practices.Prism.Events;
using Pharmacy.DataContract.DIS;

namespace Pharmacy.Presentation.Module.Patient.PrismEvents
{
	public class DisClinicalProblemHistoryResultEvent : CompositePresentationEvent<DisClinicalProblemHistoryResultEvent>
	{
        public DisQueryResponse<DisClinicalProblemHistoryDataContract> DisClinicalProblemHistoryResult { get; set; }
    }
}
