/*
 * Carries the meeting links for one appointment, identified by AppointmentUniqueId. Each of the
 * two roles has a main URL and a test URL, all plain strings with no validation.
 */
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Agenda
{
    [DataContract]
    public class UpdateVirtualVisitKeysDataContract
    {
        [DataMember]
        public Guid AppointmentUniqueId { get; set; }

        // guest
        [DataMember]
        public string GuestMeetingUrl { get; set; }

        [DataMember]
        public string GuestMeetingTestUrl { get; set; }

        // organizer
        [DataMember]
        public string OrganizerMeetingUrl { get; set; }

        [DataMember]
        public string OrganizerMeetingTestUrl { get; set; }

    }
}
