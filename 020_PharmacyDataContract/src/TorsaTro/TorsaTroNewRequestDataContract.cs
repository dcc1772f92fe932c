/*
 * Notice of one new request, holding only its numeric id and its TorsaTroRequestType beyond the
 * base contract's members.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroNewRequestDataContract : DataContractBase
    {                                
        [DataMember]
        public long RequestId { get; set; }

        [DataMember]
        public Enum.TorsaTroRequestType RequestType { get; set; }
    }
}
