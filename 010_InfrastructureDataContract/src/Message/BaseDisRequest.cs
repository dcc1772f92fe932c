/*
 * Base request adding DIS credentials and a responsible pharmacist id, both serialized, to
 * DataContractBase.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.DIS;

namespace Infrastructure.DataContract.Message
{
    [DataContract]
    public class BaseDisRequest : DataContractBase
    {
        [DataMember]
        public DisCredential Credential { get; set; }

        [DataMember]
        public Guid ResponsiblePharmacistId { get; set; }
    }
}
