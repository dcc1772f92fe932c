/*
 * Prism event that is its own payload, carrying one Guid key.
 */
using Microsoft.Practices.Prism.Events;
using System;

namespace Pharmacy.Presentation.PrismEvent
{
    public class ScannedImageCloseWindowEvent : CompositePresentationEvent<ScannedImageCloseWindowEvent>
    {
        public Guid UniqueId { get; set; }
    }
}
