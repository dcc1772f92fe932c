/*
 * Shapes a product group for XML export under the root ProductsGroup. Quantity limits and group
 * settings are strings, and the group's pack entries are nested inside it.
 */
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    [XmlRoot("ProductsGroup")]
    public class ProductsGroupExporterDataContract : BaseExporterDataContract
    {
        public string Name { get; set; }
        public string Deleted { get; set; }
        public string MinimumQtyRequired { get; set; }
        public string MaximumQtyRequired { get; set; }
        public string MinMaxCalculationType { get; set; }
        public string GroupType { get; set; }
        public string OrderManagement { get; set; }

        /// <summary>
        /// Each item is a ProductsGroupPack element in the jsonArray namespace, inside a
        /// ProductsGroupPacks wrapper.
        /// </summary>
        [XmlArrayItem("ProductsGroupPack", Namespace = "jsonArray")]
        public ProductsGroupPackExporterDataContract[] ProductsGroupPacks { get; set; }
    }

    public class ProductsGroupAttributeExporterDataContract : BaseExporterDataContract
    {
    }
}
