/*
 * Filter for listing patient incidents by date range, incident types and severities, and the users
 * who caused or reported them. Each filter is a nullable date or an array of accepted values.
 */
using Infrastructure.DataContract.Enum;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class ReadPatientIncidentListDataContract
    {
        [DataMember]
        public DateTime? StartDate { get; set; }

        [DataMember]
        public DateTime? EndDate { get; set; }

        [DataMember]
        public IncidentType[] IncidentTypes { get; set; }

        [DataMember]
        public IncidentSeverity[] IncidentSeverities { get; set; }

        [DataMember]
        public Guid[] CausedByUsers { get; set; }

        [DataMember]
        public Guid[] ReportedByUsers { get; set; }
    }
}
