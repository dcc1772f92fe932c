/*
 * Self-typed Prism event carrying two DIS query responses: one holds a list of patient search
 * results, the other holds a single demographic search result.
 */
using Infrastructure.DataContract.DIS;
using Microsoft.Practices.Prism.Events;
using Pharmacy.DataContract.DIS;
using System.Collections.Generic;

namespace Pharmacy.Presentation.Module.Patient.PrismEvents
{
	public class PatientSearchDisResult : CompositePresentationEvent<PatientSearchDisResult>
	{
        public DisQueryResponse<List<PatientDisSearchResultDataContract>> PatientSearchResult { get; set; }
        public DisQueryResponse<PatientDisSearchResultDataContract> DemographicSearchResult { get; set; }
    }
}
