/*
 * Reports which parts of an appointment a save changed, the previous start and end dates, and the
 * id of any newly created appointment, and derives from some of these flags whether notifications
 * must go out.
 */
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Agenda
{
    [DataContract]
    public class AppointmentSaveChangesResultDataContract
    {
        [DataMember]
        public bool StartDateChanged { get; set; }

        [DataMember]
        public bool EndDateChanged { get; set; }

        [DataMember]
        public bool PatientChanged { get; set; }

        [DataMember]
        public bool UnscheduledAppointmentBooked { get; set; }

        [DataMember]
        public long NewAppointmentId { get; set; }

        [DataMember]
        public DateTime? OldStartDate { get; set; }

        [DataMember]
        public DateTime? OldEndDate { get; set; }

        [DataMember]
        public bool ApplicationUserChanged { get; set; }

        [DataMember]
        public bool UsePatientEmailForCommunicationChanged { get; set; }

        /// <summary>
        /// Computed on read and not serialized. Only the start date, end date, patient and
        /// unscheduled-booking flags count; a save where only ApplicationUserChanged or
        /// UsePatientEmailForCommunicationChanged is true yields false.
        /// </summary>
        public bool MustSendNotifications
        {
            get
            {
                return StartDateChanged || EndDateChanged || PatientChanged || UnscheduledAppointmentBooked;
            }
        }
    }
}
