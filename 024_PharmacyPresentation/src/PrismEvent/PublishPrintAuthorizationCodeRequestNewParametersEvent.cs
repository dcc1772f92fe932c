/*
 * Prism event that is its own payload, returning a dialog's outcome: the Cancelled flag, a list of
 * prescriber prescriptions and a print flag.
 */
using Infrastructure.DataContract.Prescription;
using Microsoft.Practices.Prism.Events;
using System.Collections.Generic;

namespace Pharmacy.Presentation.PrismEvent
{
    public class PublishPrintAuthorizationCodeRequestNewParametersEvent : CompositePresentationEvent<PublishPrintAuthorizationCodeRequestNewParametersEvent>
    {
        /// <summary>
        /// True if user cancelled the dialog 
        /// </summary>
        public bool Cancelled { get; set; }
        /// <summary>
        /// A List, not an array, so subscribers can add or remove entries in place.
        /// </summary>
        public List<HealthProfessionalPrescriptionsDataContract> Prescriptions { get; set; }
        public bool Print { get; set; }
    }
}
