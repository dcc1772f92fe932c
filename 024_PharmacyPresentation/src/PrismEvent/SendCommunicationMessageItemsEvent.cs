/*
 * Prism event that is its own payload, pairing a list of message items with the patient contract
 * they go with.
 */
using Pharmacy.DataContract.Communication;
using Pharmacy.DataContract.Patient;
using Microsoft.Practices.Prism.Events;
using System.Collections.Generic;

namespace Pharmacy.Presentation.PrismEvent
{
    public class SendCommunicationMessageItemsEvent : CompositePresentationEvent<SendCommunicationMessageItemsEvent>
    {
        public List<MessageItem> MessageItems { get; set; }

		public PatientDataContract Patient { get; set; }
    }
}
