/*
 * Patient sync request built on TorsaTroBaseRequestDataContract, carrying the patient, its
 * events-history date info, a username, a password-reset flag and the enrollment type.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.EventsHistory;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.TorsaTro.Enum;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class SyncPatientDataContract : TorsaTroBaseRequestDataContract
    {
        [DataMember]
        public PatientDataContract Patient { get; set; }

        [DataMember]
        public EventsHistoryDateInfo EventsHistoryDateInfo { get; set; }

        [DataMember]
        public string Username { get; set; }

        [DataMember]
        public bool ResetPassword { get; set; }

        [DataMember]
        public TorsaTroEnrollmentType EnrollmentType { get; set; }
    }
}
