/*
 * Uses the same GabOid and CdmUniqueId pair as the add request to name the favorite to remove.
 */
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroRemoveFromFavoritesForBuilderDataContract : TorsaTroBaseRequestDataContract
    {
        [DataMember]
        public string GabOid { get; set; }

        [DataMember]
        public Guid CdmUniqueId { get; set; }
    }
}
