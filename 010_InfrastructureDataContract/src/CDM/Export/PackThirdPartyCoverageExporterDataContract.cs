/*
 * Coverage of one pack under a product's third-party coverage, with its PIN, pack code, ceiling
 * and conversion factor held as strings. The pack and the parent coverage appear only as reference
 * contracts, not as full nested objects.
 */
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    [XmlRoot("PackThirdPartyCoverage")]
    public class PackThirdPartyCoverageExporterDataContract : BaseExporterDataContract
    {
        public string ConversionFactor { get; set; }
        public string Pin { get; set; }
        public string ThirdPartyPackCode { get; set; }
    public string NegotiatedCeiling { get; set; }
        public PackAttributeExporterDataContract Pack { get; set; }
        public ProductThirdPartyCoverageAttributeExporterDataContract ProductThirdPartyCoverage { get; set; }
        public string Deleted { get; set; }
        public string ThirdPartyPrescriptionUnitLevel { get; set; }
        public string ResetToDefault { get; set; }
    }
}
