/*
 * Patient sync request built on TorsaTroBaseRequestDataContract. It carries the patient, the sync
 * type, the enrollment type and an optional deactivation reason enum with a separate free-text
 * reason.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.Patient;
using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.TorsaTro.Enum;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroSyncPatientDataContract : TorsaTroBaseRequestDataContract
    {
        [DataMember]
        public PatientDataContract Patient { get; set; }

        [DataMember]
        public TorsaTroSyncType SyncType { get; set; }

        [DataMember]
        public TorsaTroEnrollmentType EnrollmentType { get; set; }

        /// <summary>
        /// Nullable, so the reason can be left unset; DeactivationReasonText is independent of it.
        /// </summary>
        [DataMember]
        public TorsaTroDeactivationReason? DeactivationReason { get; set; }

        [DataMember]
        public string DeactivationReasonText { get; set; }
    }
}
