/*
 * Joins a product third-party coverage to a special program, both given as reference contracts,
 * with deleted and reset flags.
 */
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    [XmlRoot("ProductThirdPartyProgram")]
    public class ProductThirdPartyProgramExporterDataContract : BaseExporterDataContract
    {
        public ProductThirdPartyCoverageAttributeExporterDataContract ProductThirdPartyCoverage { get; set; }
        public SpecialProgramAttributeExporterDataContract SpecialProgram { get; set; }
        public string Deleted { get; set; }
        public string ResetToDefault { get; set; }
    }
}
