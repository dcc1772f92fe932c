/*
 * Records one exception to a recurring appointment: the parent appointment's unique id, the
 * affected date, and a list of AppointmentDataContract entries for that date, which may be null or
 * hold any number of items.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract;

namespace Pharmacy.DataContract.Agenda
{
    [DataContract]
    public class OccurrenceExceptionDataContract : DataContractBase
    {
        [DataMember]
        public Guid ParentAppointmentUniqueId { get; set; }

        [DataMember]
        public DateTime ExceptionDate { get; set; }

        [DataMember]
        public List<AppointmentDataContract> AppointmentExceptionDataContracts { get; set; }
    }
}
