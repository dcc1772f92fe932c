/*
 * Notification payload holding one patient oid string; IsRequired makes deserialization fail when
 * PatientOID is absent.
 */
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroNotifyPatientEnrollmentDataContract
    {
        /// <summary>
        /// Patient UniqueID (OID)
        /// </summary>
        [DataMember(IsRequired = true, Order = 0)]
        public string PatientOID { get; set; }
    }
}
