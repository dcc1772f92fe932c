/*
 * Prism event, used as its own payload, carrying an optional start date and day count for a
 * schedule list; either may be null.
 */
using System;
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.Module.Prescription.PrismEvents
{
    public class ScheduleListNewParametersEvent : CompositePresentationEvent<ScheduleListNewParametersEvent>
    {
        public DateTime? StartDate { get; set; }

        public short? DaysCount { get; set; }
    }
}
