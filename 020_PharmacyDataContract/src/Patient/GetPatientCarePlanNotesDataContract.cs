/*
 * Request for a patient's care plan notes, with flags to include deleted notes or to restrict the
 * result to alerts.
 */
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class GetPatientCarePlanNotesDataContract
    {
        [DataMember]
        public Guid PatientUniqueId { get; set; }

        [DataMember]
        public bool IncludeDeletedCarePlanNote { get; set; }

        [DataMember]
        public bool OnlyAlerts { get; set; }
    }
}
