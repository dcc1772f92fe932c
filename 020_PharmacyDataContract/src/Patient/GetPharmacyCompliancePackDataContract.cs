/*
 * Identifies a patient by numeric id and, optionally, one prescription, as serialized data
 * members.
 */
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class GetPharmacyCompliancePackDataContract
    {
        [DataMember]
        public long? PrescriptionId { get; set; }

        [DataMember]
        public long PatientId { get; set; }
    }
}
