/*
 * Summary form of an occurrence exception: a date plus an optional appointment summary. Clone
 * copies Id, UniqueId and the date, and clones the nested appointment through its own Clone,
 * keeping null as null.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;

namespace Pharmacy.DataContract.Agenda
{
    [DataContract]
    public class OccurrenceExceptionSummaryDataContract : DataContractBase, ICloneable
    {
        [DataMember]
        public DateTime ExceptionDate { get; set; }

        [DataMember]
        public AppointmentSummaryDataContract Appointment { get; set; }

        public object Clone()
        {
            // Appointment is typed as AppointmentSummaryDataContract, so a nested
            // PatientAppointmentSummaryDataContract is cloned by the base Clone and comes back as
            // a plain summary without its patient fields.
            var result = new OccurrenceExceptionSummaryDataContract
            {
                Id = Id,
                UniqueId = UniqueId,
                ExceptionDate = ExceptionDate,
                Appointment = (AppointmentSummaryDataContract)Appointment?.Clone()
            };

            return result;
        }
    }
}
