/*
 * Shapes one pack entry of a product group for XML export. It refers to the group and the pack
 * through attribute contracts, with priority and the deleted flag as strings.
 */
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    [XmlRoot("ProductsGroupPack")]
    public class ProductsGroupPackExporterDataContract : BaseExporterDataContract
    {
        public ProductsGroupAttributeExporterDataContract ProductsGroup { get; set; }
        public PackAttributeExporterDataContract Pack { get; set; }
        public string Priority { get; set; }
        public string Deleted { get; set; }
    }
}
