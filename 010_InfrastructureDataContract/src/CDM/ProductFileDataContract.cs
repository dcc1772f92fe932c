using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Enum;
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Available columns for the product list.
    /// </summary>
    [DataContract()]
    public class ProductFileDataContract
    {
        /// <summary>
        /// Product UniqueId.
        /// </summary>
        [DataMember]
        public Guid ProductUniqueId { get; set; }

        /// <summary>
        /// Pack UniqueId.
        /// </summary>
        [DataMember]
        public Guid PackUniqueId { get; set; }

        /// <summary>
        /// Identifier.
        /// </summary>
        [DataMember]
        public string ProductIdentifier { get; set; }

        /// <summary>
        /// Name.
        /// </summary>
        [DataMember]
        public string ProductName { get; set; }

        /// <summary>
        /// Strength.
        /// </summary>
        [DataMember]
        public string Strength { get; set; }

        /// <summary>
        /// Form Name
        /// </summary>
        [DataMember]
        public string FormName { get; set; }

        /// <summary>
        /// Legal Status.
        /// </summary>
        [DataMember]
        public StandardLegalStatus? LegalStatus { get; set; }

        /// <summary>
        /// Manufacturer.
        /// </summary>
        [DataMember]
        public string ManufacturerName { get; set; }

        /// <summary>
        /// Size.
        /// </summary>
        [DataMember]
        public decimal? PackSize { get; set; }

        /// <summary>
        /// Cost pur le Pack.
        /// </summary>
        [DataMember]
        public decimal? AcquisitionCost { get; set; }

        /// <summary>
        /// Markup for the Pack.
        /// </summary>
        [DataMember]
        public decimal? Markup { get; set; }

        /// <summary>
        /// UPC.
        /// </summary>
        [DataMember]
        public string Upc { get; set; }

        /// <summary>
        /// Supplier.
        /// </summary>
        [DataMember]
        public string SupplierName { get; set; }

        /// <summary>
        /// Supplier UniqueId.
        /// </summary>
        [DataMember]
        public Guid? SupplierUniqueId { get; set; }

        /// <summary>
        /// AHFS Class.
        /// </summary>
        [DataMember]
        public string AhfsClass { get; set; }

        /// <summary>
        /// Current Product Type.
        /// </summary>
        [DataMember]
        public InventoryProductType ProductType { get; set; }

        /// <summary>
        /// Suggested Product Type.
        /// </summary>
        [DataMember]
        public InventoryProductType SuggestedProductType { get; set; }
    }
}
