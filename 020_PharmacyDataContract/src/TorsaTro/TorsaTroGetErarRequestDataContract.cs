/*
 * Request that names one ERar by ErarOid and is built directly on BaseTorsaTroRequest.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.Message;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroGetErarRequestDataContract : BaseTorsaTroRequest
    {
        [DataMember]
        public string ErarOid { get; set; }        
    }
}
