/*
 * Serializable contract pairing an Rx number with a HOA calendar, both exchanged as data members.
 */
using Infrastructure.DataContract.Validator;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class RxHoaCalendarDataContract
    {
        [DataMember]
        public RxNumber RxNumber { get; set; }

        [DataMember]
        public HoaCalendarDataContract HoaCalendarDataContract { get; set; }
       
    }
}
