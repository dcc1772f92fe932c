/*
 * Prism event, used as its own payload, that wraps a SendRxToDispenserDataContract for subscribers
 * sending a prescription to a dispenser.
 */
using Microsoft.Practices.Prism.Events;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Presentation.Module.Prescription.PrismEvents
{
    public class SendRxToDispenserEvent : CompositePresentationEvent<SendRxToDispenserEvent>
    {
        public SendRxToDispenserDataContract SendRxToDispenserDataContract
        { get; set; }
    }
}
