/*
 * Carries the filters and sort order for reading a product file as a serializable contract, with
 * no logic of its own. It holds supplier, manufacturer and ingredient identifiers, and the
 * supplier and manufacturer each come with an exclude flag. It also holds lists of AHFS classes,
 * legal statuses, fee codes and product ids, a markup value with its comparison mode, and several
 * boolean restrictions. Every property is a DataMember.
 */
using Infrastructure.DataContract.Enum;
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class ReadProductFileDataContract
    {
        #region Properties

        /// <summary>
        /// The identifier properties here are non-nullable Guids, so each one always carries a
        /// value. Markup and the price-source filter are the nullable members.
        /// </summary>
        [DataMember]        
        public Guid SupplierUniqueId { get; set; }

        [DataMember]        
        public bool ExcludeSupplier { get; set; }

        [DataMember]
        public Guid ManufacturerUniqueId { get; set; }

        [DataMember]
        public bool ExcludeManufacturer { get; set; }

        [DataMember]
        public Guid IngredientUniqueId { get; set; }

        [DataMember]
        public string[] AhfsClasses { get; set; }

        [DataMember]        
        public bool OnlyProductWithDrugFormulary { get; set; }

        [DataMember]
        public StandardLegalStatus[] LegalStatuses { get; set; }   

        [DataMember]
        public bool OnlyProductsNeedAcquisitionCost { get; set; }

        [DataMember]
        public bool OnlyProductsInInventory { get; set; }

        [DataMember]
        public string[] FeeCodes { get; set; }

        /// <summary>
        /// Markup can be left unset, but MarkupComparison is a plain enum and is serialized with
        /// the request either way.
        /// </summary>
        [DataMember]
        public decimal? Markup { get; set; }

        [DataMember]
        public bool OnlyProductsWithPersonnalPrice { get; set; }

        [DataMember]
        public ProductFileOrderBy OrderBy { get; set; }

        [DataMember]
        public ProductFileMarkupCondition MarkupComparison { get; set; }

        /// <summary>
        /// Filtre selon la provenance du prix
        /// </summary>
        [DataMember]
        public PriceType? OnlyProductsWithPersonalizedExternalSourcePrice { get; set; }

        [DataMember]
        public bool ProductActiveOnly { get; set; }

        /// <summary>
        /// Filtre selon une liste du unique Ids
        /// </summary>
        [DataMember]
        public Guid[] ProductUniqueIds { get; set; }
        #endregion
    }
}
