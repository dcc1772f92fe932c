using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// Description
    /// Data contract Inventory
    /// </summary>
    [XmlRoot("Inventory")]
    public class InventoryExporterDataContract : BaseExporterDataContract
    {
        /// <summary>
        /// Gets or sets to PackUniqueId
        /// </summary>
        [XmlAttribute]
        public string PackUniqueId { get; set; }

        /// <summary>
        /// Gets or sets to SourceAtr
        /// </summary>
        [XmlAttribute(AttributeName = "Source")]
        public string SourceAtr { get; set; }

        /// <summary>
        /// Gets or sets to Pack
        /// </summary>
        public PackAttributeExporterDataContract Pack { get; set; }

        /// <summary>
        /// Gets or sets to Supplier
        /// </summary>
        public SupplierAttributeExporterDataContract Supplier { get; set; }

        /// <summary>
        /// Gets or sets to ExpiryDate
        /// </summary>
        public string ExpiryDate { get; set; }

        /// <summary>
        /// Gets or sets to Note
        /// </summary>
        public string Note { get; set; }

        /// <summary>
        /// Gets or sets to Managed
        /// </summary>
        public string Managed { get; set; }

        /// <summary>
        /// Gets or sets to QtyOnHand
        /// </summary>
        public string QtyOnHand { get; set; }

        /// <summary>
        /// Gets or sets to MinimumQtyRequired
        /// </summary>
        public string MinimumQtyRequired { get; set; }

        /// <summary>
        /// Gets or sets to MaximumQtyRequired
        /// </summary>
        public string MaximumQtyRequired { get; set; }

        /// <summary>
        /// Gets or sets to Source
        /// </summary>
        public string Source { get; set; }

        /// <summary>
        /// Gets or sets to Deleted
        /// </summary>
        public string Deleted { get; set; }

        /// <summary>
        /// Gets or sets to QtyOnBackorder
        /// </summary>
        public string QtyOnBackorder { get; set; }

        /// <summary>
        /// Gets or sets to QtyOnOrder
        /// </summary>
        public string QtyOnOrder { get; set; }

        /// <summary>
        /// Gets or sets to LastReceivingDate
        /// </summary>
        public string LastReceivingDate { get; set; }

        /// <summary>
        /// Gets or sets to LotNumber
        /// </summary>
        public string LotNumber { get; set; }

        /// <summary>
        /// Gets or sets to Location1
        /// </summary>
        public string Location1 { get; set; }

        /// <summary>
        /// Gets or sets to Location2
        /// </summary>
        public string Location2 { get; set; }

        /// <summary>
        /// Gets or sets to Location3
        /// </summary>
        public string Location3 { get; set; }

        /// <summary>
        /// Gets or sets to OrderDate
        /// </summary>
        public string OrderDate { get; set; }

        /// <summary>
        /// Gets or sets to LastReceivingQuantity
        /// </summary>
        public string LastReceivingQuantity { get; set; }

        /// <summary>
        /// Gets or sets to ProductType
        /// </summary>
        public string ProductType { get; set; }

        /// <summary>
        /// Gets or sets to MinMaxCalculationType
        /// </summary>
        public string MinMaxCalculationType { get; set; }

        /// <summary>
        /// Gets or sets to MinMaxEffectiveDate
        /// </summary>
        public string MinMaxEffectiveDate { get; set; }

        /// <summary>
        /// Gets or sets to McKessonBackorderUntil
        /// </summary>
        public string McKessonBackorderUntil { get; set; }

        /// <summary>
        /// Gets or sets to KohlFrischBackorderUntil
        /// </summary>
        public string KohlFrischBackorderUntil { get; set; }

        /// <summary>
        /// Gets or sets to PharmaPlusBackorderUntil
        /// </summary>
        public string PharmaPlusBackorderUntil { get; set; }

        /// <summary>
        /// Gets or sets to SupplierPriority
        /// </summary>
        public string SupplierPriority { get; set; }

        /// <summary>
        /// Gets or sets to FeeCode
        /// </summary>
        public string FeeCode { get; set; }

        /// <summary>
        /// Gets or sets to FeeSession
        /// </summary>
        public string FeeSession { get; set; }

        /// <summary>
        /// Gets or sets to Markup
        /// </summary>
        public string Markup { get; set; }

        /// <summary>
        /// Gets or sets to IsFavorite
        /// </summary>
        public string IsFavorite { get; set; }
    }
}
