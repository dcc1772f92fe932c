/*
 * Two separate request contracts, both built directly on BaseTorsaTroRequest and both naming one
 * ERar by ErarOid; only the close request also carries a Comment.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.Message;


namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroSendErarRequestDataContract : BaseTorsaTroRequest
    {
        [DataMember]
        public string ErarOid { get; set; }
    }


    [DataContract]
    public class TorsaTroCloseErarRequestDataContract : BaseTorsaTroRequest
    {
        [DataMember]
        public string ErarOid { get; set; }

        [DataMember]
        public string Comment { get; set; }        
    }
}
