/*
 * Request payload pairing a numeric prescription id with an HOA calendar; both are data members,
 * and the class has no logic.
 */
using System.Runtime.Serialization;
using Pharmacy.DataContract;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class CreateUpdateHoaCalendarDataContract
    {
        [DataMember]
        public long PrescriptionId { get; set; } 

        [DataMember]
        public HoaCalendarDataContract HoaCalendar { get; set; }
    }                                                                   
}
