using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// Les données des produit génériques, du produit original qui en utilise un, du produit original qui en utilise un.
    /// Ainsi que les données agrégées
    /// </summary>
    [DataContract]
    public class GenericProductSubstitutionStatsDataContract
    {
        /// <summary>
        /// Les rangées du rapport de substitution de produit.
        /// </summary>
        [DataMember]
        public IEnumerable<GenericProductSubstitutionRowDataContract> Rows { get; set; }

        /// <summary>
        /// Pourcentage de produit généric dans le rapport.
        /// </summary>
        [DataMember]
        public decimal GenericProductPercent { get; set; }

        /// <summary>
        /// Pourcentage de produit original qui utilise un geneic.
        /// </summary>
        [DataMember]
        public decimal OriginalWithGenericPercent { get; set; }

        /// <summary>
        /// Pourcentage de produit original qui n'utilise pas de generic.
        /// </summary>
        [DataMember]
        public decimal OriginalUniquePercent { get; set; }

        /// <summary>
        /// Pourcentage total de produit genéric dans le rapport.
        /// </summary>
        [DataMember]
        public decimal TotalGenericProductPercent { get; set; }

        /// <summary>
        /// Pourcentage total de produit original qui utilise un generic.
        /// </summary>
        [DataMember]
        public decimal TotalOriginalWithGenericPercent { get; set; }

        /// <summary>
        /// Pourcentage total de produit original qui n'utilise pas de generic.
        /// </summary>
        [DataMember]
        public decimal TotalOriginalUniquePercent { get; set; }

        /// <summary>
        /// Prix total de tous les produits original dans le rapport.
        /// </summary>
        [DataMember]
        public decimal OriginalTotalCost { get; set; }

        /// <summary>
        /// Prix total de tous les produits généric dans le rapport.
        /// </summary>
        [DataMember]
        public decimal GenericProductTotalCost { get; set; }

        /// <summary>
        /// Prix total de tous les produits OTC dans le rapport.
        /// </summary>
        [DataMember]
        public decimal OtcTotalCost { get; set; }

        /// <summary>
        /// Prix total de tous les produits original dans le rapport.
        /// </summary>
        [DataMember]
        public decimal TotalOriginalTotalCost { get; set; }

        /// <summary>
        /// Prix total de tous les produits généric dans le rapport.
        /// </summary>
        [DataMember]
        public decimal TotalGenericProductTotalCost { get; set; }

        /// <summary>
        /// Prix total de tous les produits OTC dans le rapport.
        /// </summary>
        [DataMember]
        public decimal TotalOtcTotalCost { get; set; }
    }
}
