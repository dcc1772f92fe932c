/*
 * Base request fields plus the 64-bit id of the request it targets.
 */
using System;
using System.Runtime.Serialization;


namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroRequestDataContractForBuilder : TorsaTroBaseRequestDataContract
    {
        [DataMember]
        public Int64 RequestId { get; set; }
    }
}
