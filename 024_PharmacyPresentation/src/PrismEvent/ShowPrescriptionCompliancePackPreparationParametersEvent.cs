/*
 * Carries one PrescriptionCompliancePackParametersDataContract to subscribers, with the event
 * object itself serving as the payload.
 */
using Microsoft.Practices.Prism.Events;

using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Presentation.PrismEvent
{
    public class ShowPrescriptionCompliancePackPreparationParametersEvent : CompositePresentationEvent<ShowPrescriptionCompliancePackPreparationParametersEvent>
    {
        public PrescriptionCompliancePackParametersDataContract PrescriptionCompliancePackParametersDataContract { get; set; }
    }
}
