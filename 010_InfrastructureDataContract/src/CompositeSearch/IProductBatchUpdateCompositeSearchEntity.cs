/*
 * Defines the product and pack fields that a batch-update search entity must expose, on top of the
 * UniqueId required by ICompositeSearchEntity.
 */
using Infrastructure.DataContract.Enum;
using System;

namespace Infrastructure.DataContract.CompositeSearch
{
    public interface IProductBatchUpdateCompositeSearchEntity : ICompositeSearchEntity
    {
        Guid ProductUniqueId { get; set; }
        Guid PackUniqueId { get; set; }
        string DIN { get; set; }
        string UPC { get; set; }
        string Name { get; set; }
        string Form { get; set; }
        /// <summary>
        /// Every value-type member from here down is nullable, so an implementer can leave it
        /// without a value instead of zero, false or Guid.Empty. ProductUniqueId and PackUniqueId
        /// above cannot be null.
        /// </summary>
        Guid? ManufacturerUniqueId { get; set; }
        string Ahfs { get; set; }
        decimal? PackSize { get; set; }
        string GenericCode { get; set; }
        string GenericName { get; set; }
        StandardLegalStatus? LegalStatus { get; set; }
        short? Schedule { get; set; }
        string Strength { get; set; }
        string Nature { get; set; }
        short? PublicInsurerPriority { get; set; }
        short? PrivateInsurerPriority { get; set; }
        string FeeCode { get; set; }
        string FeeSession { get; set; }
        decimal? Markup { get; set; }
        bool? ImportRestricted { get; set; }
        bool? ApplyWholesalerMarkupCeiling { get; set; }
        Guid? SupplierUniqueId { get; set; }
    }
}
