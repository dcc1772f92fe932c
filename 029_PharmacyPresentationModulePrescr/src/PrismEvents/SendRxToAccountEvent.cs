/*
 * Prism event, used as its own payload, that wraps a SendRxToAccountDataContract for subscribers
 * sending a prescription to an account.
 */
using Microsoft.Practices.Prism.Events;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Presentation.Module.Prescription.PrismEvents
{
    public class SendRxToAccountEvent : CompositePresentationEvent<SendRxToAccountEvent>
    {
        public SendRxToAccountDataContract SendRxToAccountDataContract
        { get; set; }
    }
}
