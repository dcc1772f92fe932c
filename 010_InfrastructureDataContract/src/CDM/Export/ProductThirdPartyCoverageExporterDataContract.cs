/*
 * Third-party coverage of a product over a start and end date, with PIN, discount percentage and
 * an all-packs flag held as strings. It nests arrays of programs, special considerations and
 * per-pack coverages, and each of those items points back to this coverage through the reference
 * type declared below.
 */
using System.Xml.Serialization;
using Infrastructure.DataContract.Common;

namespace Infrastructure.DataContract.CDM.Export
{
    [XmlRoot("ProductThirdPartyCoverage")]
    public class ProductThirdPartyCoverageExporterDataContract : BaseExporterDataContract
    {
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public string Pin { get; set; }
        public string Deleted { get; set; }
        public string AllPackCovered { get; set; }
        public ThirdPartyAttributeExporterDataContract ThirdParty { get; set; }
        public ProductAttributeExporterDataContract Product { get; set; }
        public string DiscountPercentage { get; set; }
        [XmlArrayItem("ProductThirdPartyProgram", Namespace = "jsonArray")]
        public ProductThirdPartyProgramExporterDataContract[] ProductThirdPartyPrograms { get; set; }
        [XmlArrayItem("ProductThirdPartySpecialConsideration", Namespace = "jsonArray")]
        public ProductThirdPartySpecialConsiderationExporterDataContract[] ProductThirdPartySpecialConsiderations { get; set; }
        [XmlArrayItem("PackThirdPartyCoverage", Namespace = "jsonArray")]
        public PackThirdPartyCoverageExporterDataContract[] PackThirdPartyCoverages { get; set; }
        /// <summary>
        /// The pricing policy is given only as a reference contract.
        /// </summary>
        public PricingPolicyAttributeExporterDataContract PricingPolicy { get; set; }
        public string ResetToDefault { get; set; }
    }

    /// <summary>
    /// Carries only base members, so child records can name their coverage without nesting it
    /// again.
    /// </summary>
    public class ProductThirdPartyCoverageAttributeExporterDataContract : BaseExporterDataContract
    {
    }
}
