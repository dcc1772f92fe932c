/*
 * Prism event that is its own payload, carrying one prescription compliance-pack parameters
 * contract, null unless set.
 */
using Pharmacy.DataContract.Prescription;
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    public class ShowPrescriptionCompliancePackParametersEvent : CompositePresentationEvent<ShowPrescriptionCompliancePackParametersEvent>
    {
        public PrescriptionCompliancePackParametersDataContract PrescriptionCompliancePackParametersDataContract {get; set; }
    }
}
