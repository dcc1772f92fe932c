/*
 * Exports a pack with its flags as strings, a bilingual description, and nested arrays of sizes,
 * prices, quantity prices and inventories. XmlRoot names the element Pack when a pack is
 * serialized on its own; the product is given only as a reference contract.
 */
using Infrastructure.DataContract.Common;
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    [XmlRoot("Pack")]
    public class PackExporterDataContract : BaseExporterDataContract
    {
        public ProductAttributeExporterDataContract Product { get; set; }
        public string Indivisible { get; set; }
        public string Active { get; set; }
        public string IsRedirectPack { get; set; }
        public string PrescriptionUnitLevel { get; set; }
        public string Deleted { get; set; }
        public string ResetToDefault { get; set; }
        public StringExporterDataContract Description { get; set; }
        /// <summary>
        /// Each array becomes a wrapper element named after the property, with one item element per
        /// entry in the jsonArray namespace; a null array writes nothing.
        /// </summary>
        [XmlArrayItem("PackSize", Namespace = "jsonArray")]
        public PackSizeExporterDataContract[] PackSizes { get; set; }
        [XmlArrayItem("Price", Namespace = "jsonArray")]
        public PriceExporterDataContract[] Prices { get; set; }
        [XmlArrayItem("PriceByQuantity", Namespace = "jsonArray")]
        public PriceByQuantityExporterDataContract[] PricesByQuantity { get; set; }
        [XmlArrayItem("Inventory", Namespace = "jsonArray")]
        public InventoryExporterDataContract[] Inventories { get; set; }
        public PackConfigurationExporterDataContract PackConfiguration { get; set; }
        public string RedirectionPackUniqueId { get; set; }
        public string DeactivationReason { get; set; }
    }

    /// <summary>
    /// Reference form of a pack, carrying only its base members, so other contracts can name a pack
    /// without nesting the full pack.
    /// </summary>
    public class PackAttributeExporterDataContract : BaseExporterDataContract
    {
    }
}
