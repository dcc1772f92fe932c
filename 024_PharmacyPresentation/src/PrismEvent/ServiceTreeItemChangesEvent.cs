/*
 * A Prism event that is its own payload; its single nullable Guid may be left null.
 */
using Microsoft.Practices.Prism.Events;
using System;

namespace Pharmacy.Presentation.PrismEvent
{
    public class ServiceTreeItemChangesEvent : CompositePresentationEvent<ServiceTreeItemChangesEvent>
    {
        public Guid? RemovePrescriptionServiceContentContainerIndicator { get; set; }
    }
}
