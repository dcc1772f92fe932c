/*
 * Request for a patient's pre-authorized refills, optionally narrowed by a prescription
 * identifier.
 */
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class GetPreAuthorizedRefillsRequestDataContract
    {
        [DataMember]
        public Guid PatientUniqueId { get; set; }

        [DataMember]
        public Guid? PrescriptionIdentifier { get; set; }
    }
}
