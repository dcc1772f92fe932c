/*
 * Request holding the earliest and latest start times for a time slot search.
 */
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Agenda
{
    [DataContract]
    public class SearchTimeSlotsRequestDataContract
    {
        [DataMember]
        public DateTime StartFrom { get; set; }

        [DataMember]
        public DateTime StartTo { get; set; }
    }
}
