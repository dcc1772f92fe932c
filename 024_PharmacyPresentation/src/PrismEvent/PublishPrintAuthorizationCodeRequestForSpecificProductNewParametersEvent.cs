/*
 * Prism event that is its own payload, returning a dialog's outcome: the Cancelled flag plus a
 * prescriber and a product search result.
 */
using Infrastructure.DataContract.Prescription;
using Infrastructure.DataContract.CDM;
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    public class PublishPrintAuthorizationCodeRequestForSpecificProductNewParametersEvent : CompositePresentationEvent<PublishPrintAuthorizationCodeRequestForSpecificProductNewParametersEvent>
    {
        /// <summary>
        /// True if user cancelled the dialog 
        /// </summary>
        public bool Cancelled { get; set; }
        /// <summary>
        /// Prescriber and product search result both stay null unless the publisher sets them.
        /// </summary>
        public HealthProfessionalDataContract Prescriber { get; set; }
        public SearchProductResultDataContract ProductSearchResult { get; set; }
    }
}
