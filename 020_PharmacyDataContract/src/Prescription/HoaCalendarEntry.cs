/*
 * Holds a TimeSpan, a string and an integer; it has no serialization attributes.
 */
using System;

namespace Pharmacy.DataContract.Prescription
{
    public class HoaCalendarEntry
    {
        public TimeSpan Hour { get; set; }
        public string Value { get; set; }
        public int X { get; set; }
    }
}
