/*
 * Plain class with no serialization attributes that pairs a restriction text with the date it
 * starts.
 */
using System;

namespace Pharmacy.DataContract.Prescription
{
    public class PrescriberRestrictionDataContract
    {
        public String Restriction { get; set; }

        public DateTime StartDate { get; set; }
    }
}
