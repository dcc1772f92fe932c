/*
 * One stored favorite, keyed by the same GabOid and CdmUniqueId pair that the add and remove
 * requests send.
 */
using Infrastructure.DataContract;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroFavoriteDataContract : DataContractBase
    {
        [DataMember]
        public string GabOid { get; set; }

        [DataMember]
        public Guid CdmUniqueId { get; set; }
    }
}
