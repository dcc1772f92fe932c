/*
 * Describes one time slot: its start and end, the allowed appointment types paired with
 * communication methods, an optional user, a nullable ReservedUntil, and remote session,
 * address-token and account values.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;

namespace Pharmacy.DataContract.Agenda
{
    [DataContract]
    public class TimeSlotDataContract : DataContractBase
    {
        [DataMember]
        public DateTime StartDate { get; set; }

        [DataMember]
        public DateTime EndDate { get; set; }

        /// <summary>
        /// Has no DataMember, so DataContractSerializer never sends it; only the list below reaches
        /// the other side, and this string arrives null.
        /// </summary>
        public string AllowedAppointmentTypesInternal { get; set; }

        [DataMember]
        public List<AppointmentTypeCommunicationMethodDataContract> AllowedAppointmentTypeCommunicationMethods { get; set; }

        [DataMember]
        public Guid? ApplicationUserUniqueId { get; set; }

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
