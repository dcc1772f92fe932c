/*
 * Prism event that is its own payload, carrying one Uri for subscribers.
 */
using Microsoft.Practices.Prism.Events;
using System;

namespace Pharmacy.Presentation.PrismEvent
{
    public class ApplicationInactiveEvent : CompositePresentationEvent<ApplicationInactiveEvent>
    {
        public Uri AdministrativePortalLogoutUri { get; set; }
    }
}
