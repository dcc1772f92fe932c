using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Lecture des informations des couvertures des produits RAMQ depuis un UniqueId de Product.
    /// </summary>
    [DataContract]
    public class ReadProductRamqCoveragesDataContract
    {
        #region Properties
        /// <summary>
        /// Id du produit sur lequel rechercher les couvertures.
        /// </summary>
        [DataMember]
        public Guid ProductUniqueId { get; set; }
        /// <summary>
        /// Indique si les génériques sont utilisés
        /// </summary>
        [DataMember]
        public bool useGenerics { get; set; }

        /// <summary>
        /// ServiceDate:date de lecture
        /// </summary>
        [DataMember]
        public DateTime ServiceDate { get; set; }
        #endregion
    }
}
