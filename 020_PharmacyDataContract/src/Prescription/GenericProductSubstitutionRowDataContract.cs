using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// Les données en rapport avec le produit générique ou produit original d'une rangée du rapport de substitution des produits génériques.
    /// </summary>
    [DataContract]
    public class GenericProductSubstitutionRowDataContract
    {
        /// <summary>
        /// Id du produit original
        /// </summary>
        [DataMember]
        public Guid OriginalProductUniqueId { get; set; }

        /// <summary>
        /// Description du produit original
        /// </summary>
        [DataMember]
        public string OriginalProductName { get; set; }

        /// <summary>
        /// Id du produit du généric ou original dépendamment de l'utilisation.
        /// </summary>
        [DataMember]
        public Guid ProductUniqueId { get; set; }

        /// <summary>
        /// Identifier du produit.
        /// </summary>
        [DataMember]
        public string ProductIdentifier { get; set; }

        /// <summary>
        /// Description du produit du généric ou original dépendamment de l'utilisation.
        /// </summary>
        [DataMember]
        public string ProductName { get; set; }

        /// <summary>
        /// Concentration du produit
        /// </summary>
        [DataMember]
        public string ProductStrength { get; set; }

        /// <summary>
        /// Forme pharmacéutique du produit
        /// </summary>
        [DataMember]
        public string ProductForm { get; set; }

        /// <summary>
        /// Manufacturier du produit
        /// </summary>
        [DataMember]
        public string ProductManufacturer { get; set; }

        /// <summary>
        /// Nobre de service
        /// </summary>
        [DataMember]
        public int ServiceCount { get; set; }

        /// <summary>
        /// Nombre de medicament dispencé.
        /// </summary>
        [DataMember]
        public decimal DispensedQty { get; set; }

        /// <summary>
        /// Cout total du medicament dispensé
        /// </summary>
        [DataMember]
        public decimal TotalCost { get; set; }

        /// <summary>
        /// Pourcentage du total
        /// </summary>
        [DataMember]
        public decimal SalePercent { get; set; }

        /// <summary>
        /// Boolean qui nous dit si le produit est généric.
        /// </summary>
        [DataMember]
        public bool IsGeneric { get; set; }

        /// <summary>
        /// Boolean qui nous dit si le produit de base est original et utilise un generic.
        /// </summary>
        [DataMember]
        public bool IsOriginalWithGeneric { get; set; }

        /// <summary>
        /// Boolean qui nous dit si le produit de base est original et n'utilise pas de generic.
        /// </summary>
        [DataMember]
        public bool IsOriginalUnique { get; set; }

        /// <summary>
        /// Id du groupe, seulement pour les génériques.
        /// </summary>
        [DataMember]
        public string GroupUniqueId { get; set; }

        /// <summary>
        /// Nom du group, seulement pour les génériques.
        /// </summary>
        [DataMember]
        public string GroupName { get; set; }
    }
}
