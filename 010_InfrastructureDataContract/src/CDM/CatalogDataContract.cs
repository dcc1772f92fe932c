/*
 * Describes one catalog entry that links a supplier and a pack size, both by Guid, with a SKU, a
 * price, an optional retail price and a UPC. Every property carries the same four attributes: each
 * is serialized as a DataMember, exposed through the WebApi attribute, marked as a standard import
 * field and labelled from CatalogDataContractRes.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.CDM;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class CatalogDataContract : CdmDataContractBase
    {
        [Commerce.Attributes.WebApi]
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(CatalogDataContractRes), Name = "SupplierUniqueId")]
        public Guid SupplierUniqueId { get; set; }

        [Commerce.Attributes.WebApi]
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(CatalogDataContractRes), Name = "PackSizeUniqueId")]
        public Guid PackSizeUniqueId { get; set; }

        [Commerce.Attributes.WebApi]
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(CatalogDataContractRes), Name = "Sku")]
        public string Sku { get; set; }

        /// <summary>
        /// Price is a non-nullable decimal, so an entry whose price is never set carries 0, while
        /// RetailPrice below stays null when absent.
        /// </summary>
        [Commerce.Attributes.WebApi]
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(CatalogDataContractRes), Name = "Price")]
        public decimal Price { get; set; }

        [Commerce.Attributes.WebApi]
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(CatalogDataContractRes), Name = "RetailPrice")]
        public decimal? RetailPrice { get; set; }

        [Commerce.Attributes.WebApi]
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(CatalogDataContractRes), Name = "Upc")]
        public string Upc { get; set; }
    }
}
