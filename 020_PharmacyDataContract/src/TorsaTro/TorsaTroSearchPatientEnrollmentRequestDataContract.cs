/*
 * Request wrapping one proxy EnrollmentPatient; IsRequired makes DataContractSerializer reject a
 * payload that lacks Patient.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Infrastructure.DataContract.TorsaTro.Proxy.OnlineEnrollment;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroSearchPatientEnrollmentRequestDataContract
    {
        [DataMember(IsRequired = true, Order = 0)]
        public EnrollmentPatient Patient { get; set; }
    }
}
