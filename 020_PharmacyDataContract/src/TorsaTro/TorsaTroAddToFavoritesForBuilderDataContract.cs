/*
 * Request naming one favorite by its GabOid and CdmUniqueId; the remove request and
 * TorsaTroFavoriteDataContract use the same pair.
 */
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.TorsaTro
{

    [DataContract]
    public class TorsaTroAddToFavoritesForBuilderDataContract : TorsaTroBaseRequestDataContract
    {
        [DataMember]
        public string GabOid { get; set; }

        [DataMember]
        public Guid CdmUniqueId { get; set; }
    }
}
