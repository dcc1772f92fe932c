/*
 * Prism event that is its own payload, carrying similar-patient search results and a callback for
 * the selection response.
 */
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Search;
using Microsoft.Practices.Prism.Events;
using System;

namespace Pharmacy.Presentation.PrismEvent
{
    /// <summary>
    /// Fired to show SimilarPatientSelectionView
    /// </summary>
    public class ShowSimilarPatientSelectionEvent : CompositePresentationEvent<ShowSimilarPatientSelectionEvent>
    {
        public PatientSearchResultsDataContract SimilarPatients { get; set; }
        /// <summary>
        /// Takes the response contract; null unless the publisher assigns it, so invoking it
        /// without a check can throw.
        /// </summary>
        public Action<SimilarPatientResponseDataContract> ResponseCallback { get; set; }
    }
}
