using Microsoft.Practices.Prism.Events;
using Pharmacy.DataContract.DIS;
using System.Collections.Generic;
using Infrastructure.DataContract.DIS;

namespace Pharmacy.Presentation.DIS
{
    /// <summary>
    /// Notify the search claim controller of a DIS patient requesting for a DIS search
    /// </summary>
    public class DisDisplaySearchResultEvent : CompositePresentationEvent<DisDisplaySearchResultEvent>
    {
        /// <summary>
        /// Patient search results returned from DIS, with status and issues.
        /// </summary>
        public DisQueryResponse<List<PatientDisSearchResultDataContract>> Response { get; set; }
    }
}
