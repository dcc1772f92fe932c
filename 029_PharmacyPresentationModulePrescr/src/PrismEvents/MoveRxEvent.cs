/*
 * Prism event, used as its own payload, carrying the patient to move typed only as
 * DataContractBase.
 */
using Infrastructure.DataContract;
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.Module.Prescription.PrismEvents
{
    public class MoveRxEvent : CompositePresentationEvent<MoveRxEvent>
    {
        public DataContractBase PatientToMove { get; set; }
    }
}
