/*
 * Prism event that is its own payload, carrying preview data and a public Action field, not a
 * property, that is null unless assigned.
 */
using Pharmacy.DataContract.Communication;
using Microsoft.Practices.Prism.Events;
using System;

namespace Pharmacy.Presentation.PrismEvent
{
    public class CommunicationPreviewEvent : CompositePresentationEvent<CommunicationPreviewEvent>
    {
        public Action CallBackCompleted;
        public CommunicationPreviewEventDataContract CommunicationPreviewEventDataContract { get; set; }
    }
}
