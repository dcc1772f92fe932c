/*
 * Filter contract for reading patient consents by consent types and pillbox justification
 * statuses, with an optional reminder-date window bounded by ReminderDateGreaterThan and
 * ReminderDateLessThan.
 */
using Infrastructure.DataContract;
using Pharmacy.DataContract.Patient.Enum;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class ReadPatientConsentListDataContract
    {
        [DataMember]
        public System.Collections.Generic.List<ConsentType> ConsentTypes { get; set; }
        [DataMember]
        public System.Collections.Generic.List<PatientConsentStatus> PillboxJustificationStatus { get; set; }
        [DataMember]
        public DateTime? ReminderDateGreaterThan { get; set; }
        [DataMember]
        public DateTime? ReminderDateLessThan { get; set; }
    }
}
