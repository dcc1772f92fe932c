/*
 * Has the same shape as the authorization-code request event, a list of prescription services, but
 * is a separate event type with its own subscribers.
 */
using System.Collections.Generic;

using Microsoft.Practices.Prism.Events;

using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Presentation.PrismEvent
{
    public class ShowPrintRefillAuthorizationParametersEvent : CompositePresentationEvent<ShowPrintRefillAuthorizationParametersEvent>
    {
        public List<PrescriptionServiceDataContract> PrescriptionServices { get; set; }
    }
}
