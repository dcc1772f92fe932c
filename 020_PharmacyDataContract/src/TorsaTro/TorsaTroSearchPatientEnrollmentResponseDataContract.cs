/*
 * Response with a short Result code and a patient oid string, serialized in that order.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract;

namespace Pharmacy.DataContract.TorsaTro
{
    /// <summary>
    /// Result: Medically eligible
	///	Patient OID
    /// </summary>
    [DataContract]
    public class TorsaTroSearchPatientEnrollmentResponseDataContract
    {
        [DataMember(Order = 0)]
        public short Result { get; set; }
        [DataMember(Order = 1)]
        public string PatientOID { get; set; }

    }
}
