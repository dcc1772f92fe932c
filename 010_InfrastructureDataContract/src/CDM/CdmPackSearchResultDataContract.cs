/*
 * Flat result row for a pack search that joins pack data (quantities, unit, descriptions, UPCs,
 * active flag) with product data (identifier, names, strength, form, manufacturer, legal status)
 * and inventory and supply figures. The inventory quantities are nullable, so a missing figure
 * stays distinct from zero. Three supplier-specific backorder dates and a supplier priority are
 * also carried, each nullable.
 */
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Represents a single product pack selection result.
    /// </summary>
    [DataContract]
    public class CdmPackSearchResultDataContract : DataContractBase
    {
        /// <summary>
        /// Quantity and PackLevelQuantity are two separate decimals; nothing here converts one into
        /// the other.
        /// </summary>
        [DataMember]
        public decimal Quantity { get; set; }
        [DataMember]
        public decimal PackLevelQuantity { get; set; }
        [DataMember]
        public PackUnitDataContract QuantityPackUnit { get; set; }
        [DataMember]
        public StringDataContract PackDescription { get; set; }
        [DataMember]
        public bool PackActive { get; set; }
        /// <summary>
        /// Nullable, so a pack may have no prescription unit level set.
        /// </summary>
        [DataMember]
        public PackSizeLevel? PackPrescriptionUnitLevel { get; set; }
        [DataMember]
        public string Upc { get; set; }
        /// <summary>
        /// Kept alongside Upc as a second, independent code string.
        /// </summary>
        [DataMember]
        public string PreviousUpc { get; set; }
        [DataMember]
        public Guid? PackSizeUniqueId { get; set; }
        [DataMember]
        public Guid ProductUniqueId { get; set; }
        [DataMember]
        public string ProductIdentifier { get; set; }
        [DataMember]
        public string ProductIdentifierTypeName { get; set; }
        [DataMember]
        public StringDataContract ProductName { get; set; }
        [DataMember]
        public StringDataContract GenericName { get; set; }
        [DataMember]
        public StringDataContract ProductStrength { get; set; }
        [DataMember]
        public FormDataContract ProductForm { get; set; }
        [DataMember]
        public bool ProductActive { get; set; }
        [DataMember]
        public StringDataContract UnitName { get; set; }
        [DataMember]
        public ManufacturerDataContract Manufacturer { get; set; }
        /// <summary>
        /// Null means no figure was supplied, which is distinct from a quantity of 0.
        /// </summary>
        [DataMember]
        public decimal? QuantityOnHand { get; set; }
        [DataMember]
        public decimal? QuantityOnHandInUnitLevel { get; set; }
        [DataMember]
        public decimal? QuantityOnOrder { get; set; }
        [DataMember]
        public decimal? QuantityOnBackorder { get; set; }
        [DataMember]
        public decimal? MinimumQtyRequired { get; set; }
        [DataMember]
        public decimal? MaximumQtyRequired { get; set; }
        [DataMember]
        public Guid? SupplierUniqueId { get; set; }
        [DataMember]
        public StandardLegalStatus? StandardLegalStatus { get; set; }
        [DataMember]
        public bool IsRefrigerate { get; set; }
        [DataMember]
        public StringDataContract PackFullDescription { get; set; }
        /// <summary>
        /// One nullable backorder date per supplier; null means no date is recorded for that
        /// supplier.
        /// </summary>
        [DataMember]
        public DateTime? McKessonBackorderUntil { get; set; }
        [DataMember]
        public DateTime? KohlFrischBackorderUntil { get; set; }
        [DataMember]
        public DateTime? PharmaPlusBackorderUntil { get; set; }

        /// <summary>
        /// Nullable short, so an unranked supplier can be told apart from priority 0.
        /// </summary>
        [DataMember]
        public short? SupplierPriority { get; set; }
    }
}
