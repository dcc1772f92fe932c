/*
 * Joins a product third-party coverage to a special consideration through two reference contracts,
 * with deleted and reset flags held as strings.
 */
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    [XmlRoot("ProductThirdPartySpecialConsideration")]
    public class ProductThirdPartySpecialConsiderationExporterDataContract : BaseExporterDataContract
    {
        public SpecialConsiderationAttributeExporterDataContract SpecialConsideration { get; set; }
        public ProductThirdPartyCoverageAttributeExporterDataContract ProductThirdPartyCoverage { get; set; }
        public string Deleted { get; set; }
        public string ResetToDefault { get; set; }
    }
}
