/*
 * Prism event that serves as its own payload and carries a list of Rx summary work-order statuses,
 * which is null unless assigned.
 */
using System.Collections.Generic;
using Microsoft.Practices.Prism.Events;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Presentation.PrismEvent
{
    public class RxSummaryOrdersChangesEvent : CompositePresentationEvent<RxSummaryOrdersChangesEvent>
    {
        public List<PrescriptionServiceRxSummaryWorkOrderStatusDataContract> PrescriptionServiceRxSummaryWorkOrderStatuses { get; set; }
    }
}
