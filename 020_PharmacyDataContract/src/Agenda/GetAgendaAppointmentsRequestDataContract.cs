/*
 * Request carrying the start and end of the date range for which agenda appointments are fetched.
 */
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Agenda
{
    [DataContract]
    public class GetAgendaAppointmentsRequestDataContract
    {
        [DataMember]
        public DateTime VisibleRangeStart { get; set; }

        [DataMember]
        public DateTime VisibleRangeEnd { get; set; }
    }
}
