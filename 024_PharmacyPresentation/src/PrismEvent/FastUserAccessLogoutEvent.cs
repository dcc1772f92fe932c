/*
 * Prism event that is its own payload, carrying one user Guid.
 */
using Microsoft.Practices.Prism.Events;
using System;

namespace Pharmacy.Presentation.PrismEvent
{
    public class FastUserAccessLogoutEvent : CompositePresentationEvent<FastUserAccessLogoutEvent>
    {
        public Guid UserUid { get; set; }
    }
}
