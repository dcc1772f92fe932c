/*
 * Holds the start and end times of one availability search result.
 */
using System;

namespace Pharmacy.Presentation.Module.Agenda.Model
{
    public class AgendaAvailabilitySearchResponse
    {
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
    }
}
