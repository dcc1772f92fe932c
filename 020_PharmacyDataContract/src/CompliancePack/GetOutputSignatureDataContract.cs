/*
 * Request and result shapes for fetching output signatures; the result type inherits the request's
 * nullable OutputId and OutputDetailId and adds the signatures array.
 */
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.CompliancePack
{
    [DataContract]
    public class GetOutputSignatureDataContract
    {
        [DataMember]
        public long? OutputId { get; set; }

        [DataMember]
        public long? OutputDetailId { get; set; }
    }

    [DataContract]
    public class GetOutputSignatureResultDataContract : GetOutputSignatureDataContract
    {
        [DataMember]
        public OutputSignatureDataContract[] OutputSignatures { get; set; }
    }
}
