using Infrastructure.DataContract.Enum;
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Contrat de donnטes de crיation ou de modification ou de suppression d'un item opיrationnel  (IsFavorite)
    /// </summary>
    [DataContract]
    public class UpdateInventoryIsFavoriteDataContract
    {
        /// <summary>
        ///  Id du pack
        /// </summary>
        [DataMember]
        public Guid PackUniqueId { get; set; }

        /// <summary>
        /// Source de l item : soit CPF(drugForm ,  ou Inventory
        /// </summary>
        [DataMember]
        public InventorySource Source { get; set; }

        /// <summary>
        /// IsFavorite est supprimי si vaut False sinon il est rajouter
        /// </summary>
        [DataMember]
        public bool IsFavorite { get; set; }
    }
}
