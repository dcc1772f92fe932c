/*
 * Links a product, given by reference, to a category string, with deleted and reset flags also
 * held as text.
 */
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    [XmlRoot("ProductCategory")]
    public class ProductCategoryExporterDataContract : BaseExporterDataContract
    {
        public ProductAttributeExporterDataContract Product { get; set; }
        public string Category { get; set; }
        public string Deleted { get; set; }
        public string ResetToDefault { get; set; }
    }
}
