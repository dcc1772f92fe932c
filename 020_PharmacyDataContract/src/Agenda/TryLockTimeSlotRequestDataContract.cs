/*
 * Request to hold a time slot for an appointment, keyed by AppointmentUniqueId. ReservedUntil and
 * RemoteUserAccountGuid are nullable and may be absent, and the type does not derive from
 * DataContractBase.
 */
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Agenda
{
    [DataContract]
    public class TryLockTimeSlotRequestDataContract
    {
        [DataMember]
        public Guid AppointmentUniqueId { get; set; }
        
        [DataMember]
        public DateTime? ReservedUntil { get; set; }
        
        [DataMember]
        public string RemoteIpAddressToken { get; set; }
        
        [DataMember]
        public string RemoteSessionId { get; set; }
        
        [DataMember]
        public Guid? RemoteUserAccountGuid { get; set; }
    }
}
