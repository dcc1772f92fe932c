/*
 * Carries a list of prescription services for the authorization-code request print; the list stays
 * null if a publisher leaves it unset.
 */
using System.Collections.Generic;

using Microsoft.Practices.Prism.Events;

using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Presentation.PrismEvent
{
    public class ShowPrintAuthorizationCodeRequestParametersEvent : CompositePresentationEvent<ShowPrintAuthorizationCodeRequestParametersEvent>
    {
        public List<PrescriptionServiceDataContract> PrescriptionServices { get; set; }
    }
}
