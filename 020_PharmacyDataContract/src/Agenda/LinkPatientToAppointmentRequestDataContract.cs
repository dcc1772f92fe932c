/*
 * Request that links one patient to one appointment by their unique ids, with an optional patient
 * link Guid that may be left null.
 */
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Agenda
{
    [DataContract]
    public class LinkPatientToAppointmentRequestDataContract
    {
        [DataMember]
        public Guid AppointmentUniqueId { get; set; }

        [DataMember]
        public Guid PatientUniqueId { get; set; }

        [DataMember]
        public Guid? PatientLinkGuid { get; set; }
    }
}
