/*
 * Requests information for a set of packs, with a switch for whether supplier data is included.
 */
using System.Runtime.Serialization;
using System;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class ReadPacksInformationsDataContract
    {
        [DataMember]
        public Guid[] PackUniqueIds { get; set; }

        [DataMember]
        public bool ReturnSupplier { get; set; }
    }
}
