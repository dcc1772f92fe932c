/*
 * Request payload that names a patient link by Guid and carries the patient's data, with a flag
 * for finalizing the registration; it only holds serializable values and has no behaviour.
 */
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class CreateVirtualPharmacyRegistrationRequestDataContract
    {
        /// <summary>
        /// LinkGuid
        /// </summary>
        [DataMember]
        public Guid PatientLinkGuid { get; set; }

        /// <summary>
        /// PatientDataContract
        /// </summary>
        [DataMember]
        public PatientDataContract Patient { get; set; }

        /// <summary>
        /// FinalizeRegistration
        /// </summary>
        [DataMember]
        public bool FinalizeRegistration { get; set; }
    }
}
