using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Validator;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Flat view of a product pack. Product, form, manufacturer, pack-size, pricing and coverage
    /// values sit on one serializable object, with no nested product graph.
    /// </summary>
    [DataContractAttribute]
    public class ProductPackDataContract : DataContractBase
    {
        #region Product

        /// <summary>
        /// Unique id of the owning product. The pack's own identity is the base UniqueId, exposed
        /// as PackUniqueId.
        /// </summary>
        [DataMember]
        public Guid ProductUniqueId { get; set; }

        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// ProductActive is the product's flag and is separate from PackActive. A pack can carry
        /// either flag independently.
        /// </summary>
        [DataMember]
        public bool ProductActive { get; set; }

        [DataMember]
        public string GenericName { get; set; }

        [DataMember]
        public string Strength { get; set; }

        /// <summary>
        /// Null means the product has no expiry, as on ProductDataContract. Read it together with
        /// ExpiryUnit.
        /// </summary>
        [DataMember]
        public short? Expiry { get; set; }

        [DataMember]
        public EnumExpiryUnit? ExpiryUnit { get; set; }

        [DataMember]
        public string GenericCode { get; set; }

        /// <summary>
        /// Guid identifiers here are non-nullable, so an absent reference arrives as Guid.Empty
        /// rather than null.
        /// </summary>
        [DataMember]
        public Guid FormUniqueId { get; set; }

        [DataMember]
        public string Form { get; set; }

        [DataMember]
        public bool OralSolid { get; set; }

        [DataMember]
        public bool IsAdminForm { get; set; }

        /// <summary>
        /// Any of these lists or arrays may be null after deserialization. Callers must handle null
        /// as well as empty.
        /// </summary>
        [DataMember]
        public List<ProductSigDataContract> ProductSigs { get; set; }

        [DataMember]
        public StringDataContract ProductAppearance { get; set; }

        [DataMember]
        public string ProductIdentifier { get; set; }

        [DataMember]
        public Guid AdministrationRouteUniqueId { get; set; }

        [DataMember]
        public LegalStatusDataContract LegalStatus { get; set; }

        [DataMember]
        public Guid ManufacturerUniqueId { get; set; }

        /// <summary>
        /// Display name kept alongside ManufacturerUniqueId so the pack can be shown without
        /// loading the manufacturer.
        /// </summary>
        [DataMember]
        public StringDataContract ManufacturerName { get; set; }

        [DataMember]
        public string ManufacturerCode { get; set; }

        /// <summary>
        /// Gets or list of Product categories associated
        /// </summary>
        [DataMember]
        public ProductCategoryDataContract[] ProductCategories { get; set; }
        #endregion

        #region Pack

        /// <summary>
        /// Alias for the base UniqueId. It has no setter and no DataMember, so it is not serialized
        /// and always follows UniqueId.
        /// </summary>
        public Guid PackUniqueId { get { return UniqueId; } }

        /// <summary>
        /// Gets or sets the Quantity
        /// </summary>
        [DataMember]
        public decimal Quantity { get; set; }

        /// <summary>
        /// Gets or sets the Quantity Pack Unit
        /// </summary>
        [DataMember]
        public StringDataContract QuantityPackUnit { get; set; }

        /// <summary>
        /// Gets or sets the Quantity Pack Unit UniqueId
        /// </summary>
        [DataMember]
        public Guid QuantityPackUnitUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the indivisible indicator
        /// </summary>
        [DataMember]
        public bool Indivisible { get; set; }

        /// <summary>
        /// Gets or sets the Expiry Date
        /// </summary>
        [DataMember]
        [UtcDateValidator]
        public DateTime? ExpiryDate { get; set; }

        /// <summary>
        /// Gets or sets active Flag
        /// </summary>
        [DataMember]
        public bool PackActive { get; set; }

        /// <summary>
        /// Gets or sets Redirect Flag
        /// </summary>
        [DataMember]
        public bool IsRedirectPack { get; set; }

        /// <summary>
        /// Gets or sets Redirect Pack UniqueId
        /// </summary>
        [DataMember]
        public Guid? RedirectionPackUniqueId { get; set; }

        /// <summary>
        /// Gets or sets Pack Last Deactivated Reason
        /// </summary>
        [DataMember]
        public PackDeactivationReason? PackDeactivationReason { get; set; }

        /// <summary>
        /// Gets or sets Supplier UniqueId
        /// </summary>
        [DataMember]
        public Guid? SupplierUniqueId { get; set; }

        /// <summary>
        /// Gets or sets Supplier Name
        /// </summary>
        [DataMember]
        public StringDataContract SupplierName { get; set; }

        /// <summary>
        /// Gets or sets whether inventory exists for this pack
        /// </summary>
        public bool IsInventoryExists { get; set; }

        /// <summary>
        /// Gets or sets whether a pack configuration exists for this pack
        /// </summary>
        public bool IsPackConfigurationExists { get; set; }
        #endregion

        #region PackSize

        /// <summary>
        /// Gets or sets the pack size quantity
        /// </summary>
        [DataMember]
        public decimal PackSizeQuantity { get; set; }

        /// <summary>
        /// Gets or sets the pack size level
        /// </summary>
        [DataMember]
        public PackSizeLevel PackSizeLevel { get; set; }

        /// <summary>
        /// Gets or sets the pack full description
        /// </summary>
        [DataMember]
        public string PackFullDescription { get; set; }

        /// <summary>
        /// Gets or sets the inventory source
        /// </summary>
        [DataMember]
        public InventorySource InventorySource { get; set; }

        /// <summary>
        /// Gets or sets Pack UPC code
        /// </summary>
        [DataMember]
        public string PackUpc { get; set; }

        /// <summary>
        /// Gets or sets Fee Code
        /// </summary>
        [DataMember]
        public string FeeCode { get; set; }

        /// <summary>
        /// Gets or sets Fee Session
        /// </summary>
        [DataMember]
        public string FeeSession { get; set; }

        /// <summary>
        /// Gets or sets Markup
        /// </summary>
        [DataMember]
        public decimal Markup { get; set; }

        /// <summary>
        /// Gets or sets Inventory Managed Flag
        /// </summary>
        [DataMember]
        public bool InventoryManaged { get; set; }

        /// <summary>
        /// Gets or sets Has Inventory Device Indicator
        /// </summary>
        [DataMember]
        public bool HasInventoryDevice { get; set; }

        /// <summary>
        /// Price, PriceByQuantity and the cost figures are decimal, so no binary rounding is
        /// introduced in transit.
        /// </summary>
        [DataMember]
        public PriceDataContract[] Price { get; set; }

        [DataMember]
        public PriceByQuantityDataContract[] PriceByQuantity { get; set; }

        [DataMember]
        public decimal AcquisitionCost { get; set; }

        [DataMember]
        public decimal UnitCost { get; set; }
        #endregion

        /// <summary>
        /// Coverage per insurer for this pack. May be null when no coverages were loaded.
        /// </summary>
        [DataMember]
        public List<PackCoverageDataContract> PackCoverages { get; set; }

        /// <summary>
        /// Gets or sets the product's warning codes.
        /// </summary>
        [DataMember]
        public ProductWarningCodeDataContract[] ProductWarningCodes { get; set; }
    }
}
