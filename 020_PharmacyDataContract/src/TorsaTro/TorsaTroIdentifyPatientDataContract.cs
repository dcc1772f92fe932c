/*
 * Request and response pair: the request sends one patient record, and the response returns a
 * single Identity string with the base response fields.
 */
using Pharmacy.DataContract.Patient;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.TorsaTro
{

    [DataContract]
    public class TorsaTroIdentifyRequestDataContract : TorsaTroBaseRequestDataContract
    {
        [DataMember]
        public PatientDataContract Patient { get; set; }
    }


    [DataContract]
    public class TorsaTroIdentifyResponseDataContract : TorsaTroResponseBase
    {
        [DataMember]
        public string Identity { get; set; }
    }
}
