/*
 * Typed product identifier with its current and previous values, an active flag and an inactive
 * date, all held as text; the owning product appears as a reference contract.
 */
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    [XmlRoot("ProductIdentifier")]
    public class ProductIdentifierExporterDataContract : BaseExporterDataContract
    {
        public ProductAttributeExporterDataContract Product { get; set; }
        public string Type { get; set; }
        public string Value { get; set; }
        public string PreviousValue { get; set; }
        public string Active { get; set; }
        public string InactiveDate { get; set; }
        public string Deleted { get; set; }
        public string ResetToDefault { get; set; }
    }
}
