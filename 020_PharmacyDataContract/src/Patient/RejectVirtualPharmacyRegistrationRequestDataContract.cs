/*
 * Request payload that rejects a registration identified by its patient link Guid, with a
 * free-text reason; it holds data only and does no validation.
 */
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class RejectVirtualPharmacyRegistrationRequestDataContract
    {
        [DataMember]
        public Guid PatientLinkGuid { get; set; }

        /// <summary>
        /// Reason for rejecting the registration
        /// </summary>
        [DataMember]
        public string RejectReason { get; set; }      
    }
}
