/*
 * Serializable contract pairing a patient's unique identifier with a pharmacy name; both
 * properties are data members.
 */
namespace Pharmacy.DataContract.EventsHistory
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// ConsultPatientFromLinkedPharmacyDataContract.
    /// </summary>
    [DataContract]
    public class ConsultPatientFromLinkedPharmacyDataContract
    {
        [DataMember]
        public Guid PatientUniqueId { get; set; }

        /// <summary>
        /// No validation attributes are declared here, so this contract itself accepts null or a
        /// name of any length.
        /// </summary>
        [DataMember]
        public string PharmacyName { get; set; }
    }
}
