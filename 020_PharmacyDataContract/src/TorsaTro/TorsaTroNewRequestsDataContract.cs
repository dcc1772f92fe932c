/*
 * Response listing new requests, each an id and type, with the Exception member from
 * TorsaTroResponseBase.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;
using Pharmacy.DataContract.TorsaTro.Enum;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroNewRequestsDataContract : TorsaTroResponseBase
    {
        [DataMember]
        public List<TorsaTroNewRequestDataContract> Requests { get; set; }
    }
}
