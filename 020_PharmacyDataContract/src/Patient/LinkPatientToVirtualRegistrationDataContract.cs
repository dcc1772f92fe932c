using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Patient
{
    /// <summary>
    /// Links an existing patient record to a virtual registration. The link guid must match the one
    /// sent to the patient.
    /// </summary>
    [DataContract]
    public class LinkPatientToVirtualRegistrationDataContract
    {
        [DataMember]
        public Guid PatientUniqueId { get; set; }

        /// <summary>
        /// This is a 'lightweight' way of identication that 
        /// has been sent to the patient by email or sms on
        /// which he identified himself. This allow us to
        /// verifies that the person who would like to link
        /// an account is actually the holder of that patient account.
        /// 
        /// The 'alternative' that we could do is to ask them
        /// to be connected with an PharmacyLink account to
        /// do that verification, but it is probably not 
        /// something that a patient would like to do.
        /// </summary>
        [DataMember]
        public Guid PatientLinkGuid { get; set; }
    }
}
