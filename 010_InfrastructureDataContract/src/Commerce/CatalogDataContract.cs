/*
 * Carries one catalog entry that ties a supplier and a pack size to a SKU, a price, an optional
 * retail price and a UPC. Each member is serialized as a data member, flagged for the web API and
 * labelled from a resource class.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Commerce {
    [DataContract]
    public class CatalogDataContract : CommerceDataContractBase {
        public CatalogDataContract() { }

        /// <summary>
        /// Not nullable, so an unset supplier reads as Guid.Empty rather than null.
        /// </summary>
        [Attributes.WebApi]
        [DataMember()]
        [Display(ResourceType = typeof(Resources.Commerce.CatalogDataContractRes), Name = "SupplierUniqueId")]
        public Guid SupplierUniqueId { get; set; }

        [Attributes.WebApi]
        [DataMember()]
        [Display(ResourceType = typeof(Resources.Commerce.CatalogDataContractRes), Name = "PackSizeUniqueId")]
        public Guid PackSizeUniqueId { get; set; }

        [Attributes.WebApi]
        [DataMember()]
        [Display(ResourceType = typeof(Resources.Commerce.CatalogDataContractRes), Name = "Sku")]
        public string Sku { get; set; }

        [Attributes.WebApi]
        [DataMember()]
        [Display(ResourceType = typeof(Resources.Commerce.CatalogDataContractRes), Name = "Price")]
        public decimal Price { get; set; }

        /// <summary>
        /// Nullable, unlike Price, so null means no retail price was supplied, while an unset Price
        /// reads as 0.
        /// </summary>
        [Attributes.WebApi]
        [DataMember()]
        [Display(ResourceType = typeof(Resources.Commerce.CatalogDataContractRes), Name = "RetailPrice")]
        public decimal? RetailPrice { get; set; }

        [Attributes.WebApi]
        [DataMember()]
        [Display(ResourceType = typeof(Resources.Commerce.CatalogDataContractRes), Name = "Upc")]
        public string Upc { get; set; }
    }
}
